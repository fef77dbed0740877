/*
 * Destroys its own GameObject one second after it starts, which limits each instance's lifetime.
 */
using UnityEngine;
using System.Collections;

public class disparoHelicoptero : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		StartCoroutine(finDisparoHelicoptero());
		
	}
	
	public IEnumerator finDisparoHelicoptero(){
		
		yield return new WaitForSeconds(1.0f);
		
		Destroy(gameObject);
		
	}
}
