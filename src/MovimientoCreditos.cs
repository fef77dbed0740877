/*
 * Scrolls the credits upward at a constant 0.3 units per second through the Rigidbody2D, then a
 * coroutine stops them after 78 seconds.
 */
using UnityEngine;
using System.Collections;

public class MovimientoCreditos : MonoBehaviour {

	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2(0.0f, 0.3f);
		StartCoroutine(pararMovimientoCreditos());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public IEnumerator pararMovimientoCreditos(){
		yield return new WaitForSeconds(78.0f); 
		rigidbody2D.velocity = new Vector2(0.0f, 0.0f);
	}
}
