/*
 * Launches the bullet right at velocidadBala, keeping its vertical speed, and destroys it 0.1
 * seconds after it overlaps an enemy within 0.5 units.
 */
using UnityEngine;
using System.Collections;

public class BalaMetralleta : MonoBehaviour {
	
	
	public LayerMask enemigo;
	
	public float velocidadBala = 30f;
	
	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2(velocidadBala, rigidbody2D.velocity.y);
		
		Physics2D.IgnoreLayerCollision(12,13);
	}
	
	void FixedUpdate(){		
		// Every step that still overlaps starts another delayed destroy; the first one to finish
		// removes the bullet.
		if(Physics2D.OverlapCircle(transform.position, 0.5f, enemigo)){
			StartCoroutine(pasoAtras());
		}
	}
	
	public IEnumerator pasoAtras(){
		yield return new WaitForSeconds(0.1f);
		Destroy(this.gameObject);
	}
}
