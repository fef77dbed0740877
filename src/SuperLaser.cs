/*
 * A laser effect that narrows by 0.0025 of x-scale each frame. 2.75 s after each enable it
 * restores its scale and hides itself, ready to be enabled again.
 */
using UnityEngine;
using System.Collections;

public class SuperLaser : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		StartCoroutine(tiempoLuz());
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale -= new Vector3(0.0025f, 0.0f, 0.0f);
	}

	public IEnumerator tiempoLuz(){
		yield return new WaitForSeconds(2.75f);
		transform.localScale = new Vector3(0.4f, 1.259877f, 0.8223071f);
		gameObject.SetActive(false);
	}
}
