/*
 * The hand grenade waits until the "lanzandoBombaMano" notification launches it; it then spins,
 * moves sideways and explodes on touching an enemy or the ground.
 */
using UnityEngine;

public class BombaMano : MonoBehaviour {
	
	public LayerMask enemigo;
	public LayerMask suelo;
	public GameObject Explosion;
	
	public float tempVelocidadLanzamiento;
	
	float z;
	
	bool empiezaAgirar;
	
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "lanzandoBombaMano");
	}
	
	void Update(){
		if(empiezaAgirar){
			z = z + 10;
			gameObject.transform.rotation = Quaternion.Euler(0, 0, z);
		}
			
		// Runs every frame, including before launch, and replaces horizontal motion: notification
		// data of 500 gives 5 units per second.
		rigidbody2D.velocity = new Vector2(tempVelocidadLanzamiento * 0.01f, rigidbody2D.velocity.y);
	}
	
	void lanzandoBombaMano (Notification notification){
		
		empiezaAgirar = true;
		
		gameObject.rigidbody2D.isKinematic = false;
		
		// The data must be a boxed float, or the cast throws.
		tempVelocidadLanzamiento = (float)notification.data;
		
		rigidbody2D.AddForce(new Vector2(0.0f, 250f));
		
		Debug.Log("PRUEBA: " + tempVelocidadLanzamiento);
		
	}
	
	
	void FixedUpdate(){		
		if(Physics2D.OverlapCircle(transform.position, 0.5f, enemigo)){
			pasoAtrasBomba();
		}
		// Ground contact also detonates, spawning the explosion at the grenade's position before
		// it is removed.
		else if(Physics2D.OverlapCircle(transform.position, 0.5f, suelo)){
			pasoAtrasBomba();
		}
		
	}
	
	void pasoAtrasBomba(){
		empiezaAgirar = false;
		
		Instantiate(Explosion,transform.position,Quaternion.identity);
		
		Destroy(this.gameObject);
	}
}
