/*
 * Drives a slow five-hit zombie that walks left at 0.3 units per second. It loses health from the
 * projectile masks that overlap a circle at radioImpacto when a trigger enters. It dies through
 * zombieMuere, which the muriendo flag keeps to one run. Its bomb reaction is a small hop rather
 * than the hard throw the faster zombies get.
 */
using UnityEngine;
using System.Collections;

public class ZombieTwo : MonoBehaviour {
	
	Animator animator; 
	public bool ataqueBarril; 
	public GameObject zombieXX2; 
	public LayerMask barril; 
	public LayerMask bala; 
	public LayerMask balaRevolver; 
	public LayerMask perdigon; 
	public LayerMask balaFusil; 
	public LayerMask enemigo; 
	public LayerMask balaFranco;
	public Transform radioImpacto; 
	
	public GameObject sangre; 
	public GameObject[] objDinero; 
	
	float posicionXZombie; 
	public float velocidadZombie0 = -0.3f;
	public int vida = 5; 
	public int cantidadDeSuerte = 5; 
	bool muriendo;
	
	void Awake(){
		animator = zombieXX2.GetComponent<Animator>(); 
	}
	
	void Start () {
		Physics2D.IgnoreLayerCollision (8,8); //Los objetos de la Layer 8 no colisionan entre si
		NotificationCenter.DefaultCenter().AddObserver(this, "aplicarBombaZombies" );
		NotificationCenter.DefaultCenter().AddObserver(this, "magiaEspecial" );
		NotificationCenter.DefaultCenter().AddObserver(this, "acabarPartida" );
	}
	
	void acabarPartida (Notification notification)
	{
		Destroy(gameObject); 
	}
	
	void magiaEspecial (Notification notification)
	{
		StartCoroutine(zombieMuere());
	}

	void FixedUpdate () {
		rigidbody2D.velocity = new Vector2(velocidadZombie0, rigidbody2D.velocity.y);
		if(!Physics2D.OverlapCircle(radioImpacto.position, 0.3f, barril))
		{
			animator.SetBool("ataqueBarril",false); 
		}
	}
	
	void OnTriggerEnter2D (Collider2D collision){ 
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.3f, barril))
		{
			animator.SetBool("ataqueBarril",true); 
		}
		// The checks are independent, so masks that overlap at once stack their damage. For
		// example, two revolver hits take vida from 5 to 1, and a following bala kills.
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.3f, bala))
		{
			vida--; 
		}
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.3f, balaRevolver))
		{
			vida = vida-2; 
		}
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.2f, perdigon))
		{
			vida = vida-4; 
		}
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.2f, balaFusil))
		{
			vida = vida-3; 
		}
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.2f, balaFranco))
		{
			vida = vida-5; 
		}
		// Damage can push vida below zero, so the test is below 1 rather than equal to 0.
		if(vida < 1)
		{
			StartCoroutine(zombieMuere());
			velocidadZombie0 = 1f; 
			sangre.SetActive(true); 
		}
	} 
	
	public IEnumerator zombieMuere(){
		if(muriendo) yield break;
		muriendo = true;
		animator.SetInteger("vidaAnim", 0);
		// The wait lets the death animation begin before the loot roll and Destroy. After a damage
		// death the zombie keeps drifting right at speed 1 meanwhile.
		yield return new WaitForSeconds(0.45f);
		int suerte = Random.Range(0,cantidadDeSuerte); 
		if(suerte == 1)
		{
			Instantiate(objDinero[Random.Range(0,objDinero.Length)],transform.position,Quaternion.identity);
			//En el caso de que tenga suerte, se lanza el instaciate pertinente
		}
		Destroy(gameObject); 
	}
	
	void aplicarBombaZombies (Notification notification)
	{		
		gameObject.rigidbody2D.fixedAngle = false; 
		posicionXZombie = gameObject.transform.position.x; 
		float posicionXBomba = (float)notification.data; 
		
		// The two sides differ, -0.1 to the left but 1 to the right. Either value is replaced by
		// plus or minus 0.1 on the next physics step, which leaves mostly the upward 5.
		if (posicionXZombie < posicionXBomba){
			velocidadZombie0 = -0.1f;
			rigidbody2D.velocity = new Vector2(-0.1f,5); 
		}
		
		if (posicionXZombie > posicionXBomba){
			velocidadZombie0 = 0.1f;
			rigidbody2D.velocity = new Vector2(1,5); 
		}	
		
		StartCoroutine (zombieMuere());
	}
}
