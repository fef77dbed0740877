/*
 * Launches the bullet right at velocidadBala, keeping its vertical speed, and destroys it 0.05
 * seconds after it overlaps an enemy within 0.5 units.
 */
using UnityEngine;
using System.Collections;

public class Bala : MonoBehaviour {
	
	
	public LayerMask enemigo;

	public float velocidadBala = 30f;

	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2(velocidadBala, rigidbody2D.velocity.y);
		
		// These layer-pair ignores are global to the physics world.
		Physics2D.IgnoreLayerCollision(9,13);
		Physics2D.IgnoreLayerCollision(19,13);
	}
	
	void FixedUpdate(){		
		if(Physics2D.OverlapCircle(transform.position, 0.5f, enemigo)){
			StartCoroutine(pasoAtras());
		}
	}
	
	public IEnumerator pasoAtras(){
		yield return new WaitForSeconds(0.05f);
		Destroy(this.gameObject);
	}
}
