/*
 * Plays the intro. Letters hang as kinematic bodies and are released one at a time, then this
 * object falls and sujecion spins, and finally the MainMenu scene loads. The letters are released
 * at 1.0, 1.2, 1.6, 1.8, 2.2, 2.3 and 2.4 s, this object at 2.5 s, and the scene changes at 3.8 s.
 */
using UnityEngine;
using System.Collections;

public class introScript : MonoBehaviour {

	public GameObject letraD;
	public GameObject letraE;
	public GameObject letraS;
	public GameObject letraI;
	public GameObject letraG;
	public GameObject letraN;
	public GameObject letraS2;

	public GameObject sujecion;

	private float x;

	private bool caerGrande;
	
	// Use this for initialization
	void Start () {
	
		StartCoroutine(romperCuerdas());

	}
	
	// Update is called once per frame
	void Update () {
	
		if(caerGrande){

			// The angle grows 3 degrees per frame, so the spin speed follows the frame rate: 180
			// degrees per second at 60 fps.
			x = x + 3;

			sujecion.transform.rotation = Quaternion.Euler(x, 0, 0);


		}
	}
	
	public IEnumerator romperCuerdas(){
		
		yield return new WaitForSeconds(1.0f);
		
		letraE.rigidbody2D.isKinematic=false;
		
		yield return new WaitForSeconds(0.2f);
		
		letraS2.rigidbody2D.isKinematic=false;
		
		yield return new WaitForSeconds(0.4f);
		
		letraG.rigidbody2D.isKinematic=false;
		
		yield return new WaitForSeconds(0.2f);
		
		letraD.rigidbody2D.isKinematic=false;
		
		yield return new WaitForSeconds(0.4f);
		
		letraI.rigidbody2D.isKinematic=false;
		
		
		yield return new WaitForSeconds(0.1f);
		
		letraS.rigidbody2D.isKinematic=false;

		
		yield return new WaitForSeconds(0.1f);
		
		letraN.rigidbody2D.isKinematic=false;
		
		yield return new WaitForSeconds(0.1f);
		
		gameObject.rigidbody2D.isKinematic=false;
		
		caerGrande=true;
		
		yield return new WaitForSeconds(1.3f);
		
		Application.LoadLevel("MainMenu");
		
		
	}
}
