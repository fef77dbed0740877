/*
 * Removes a facade two seconds after it appears. With exclusor 0 it plays its sound, tips over by
 * 0.75 degrees per frame around X, and is destroyed 2.5 s later. Any other exclusor slides it left
 * at 1.85 units per second and destroys it after 3.15 s.
 */
using UnityEngine;
using System.Collections;

public class QuitarFachada : MonoBehaviour {

	public int exclusor;
	float x;
	bool permisoParaTirar;

	// Use this for initialization
	void Start () {
		StartCoroutine(moverEdificio());
	}
	
	// Update is called once per frame
	void Update () {
		if(permisoParaTirar){
			x = x - 0.75f;			
			gameObject.transform.rotation = Quaternion.Euler(x, 0.0f, 0.0f);	
		}
	}

	public IEnumerator moverEdificio(){
		if(exclusor == 0){
			yield return new WaitForSeconds(2.0f); 
			audio.Play();
			permisoParaTirar = true;
			yield return new WaitForSeconds(2.50f);
			Destroy(gameObject);
		}

		else {
			yield return new WaitForSeconds(2.0f); 
			rigidbody2D.velocity = new Vector2(-1.85f, rigidbody2D.velocity.y);
			audio.Play();
			yield return new WaitForSeconds(3.15f);
			Destroy(gameObject);
		}
	}
}
