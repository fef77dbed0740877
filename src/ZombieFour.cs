/*
 * Drives a six-hit zombie that falls once, lies still and gets back up before it can be killed for
 * good. The first time health drops below 3, it freezes, turns off its collider and hit object,
 * and starts zombieMuere, whose seven-second wait raises resurreccion. Update turns that flag into
 * the levantandose coroutine, which restores the zombie after two seconds. It also sets
 * noDosResurreciones, so the next fall is final. The magic notification uses its own one-second
 * death, and the end-of-game one destroys the zombie at once.
 */
using UnityEngine;
using System.Collections;

public class ZombieFour : MonoBehaviour {
	
	Animator animator; 
	public bool ataqueBarril; 
	public GameObject zombieXX4; 
	public LayerMask barril; 
	public LayerMask bala; 
	public LayerMask balaRevolver; 
	public LayerMask perdigon; 
	public LayerMask balaFusil; 
	public LayerMask enemigo; 
	public LayerMask balaFranco;
	public Transform radioImpacto; //Transform para el radioImpacto de los barriles
	
	public GameObject radioImpactoObjeto; //GameObject para el GameObject del Zombie en si 

	/// <summary>
	/// Set by zombieMuere after its wait and cleared by Update in the same frame it is read, so
	/// levantandose starts only once per fall.
	/// </summary>
	bool resurreccion = false; 
	bool noDosResurreciones = false; 
	
	public GameObject[] objDinero; 
	
	float posicionXZombie; 
	public float velocidadZombie0 = -0.5f;
	public int vida = 6; 
	public int cantidadDeSuerte = 5; 
	
	void Awake(){
		animator = zombieXX4.GetComponent<Animator>(); 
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
		StartCoroutine(zombieMuereCasoEspecial());
	}
	
	void Update(){
		if(resurreccion){
			animator.SetBool("resucitar",true); 
			StartCoroutine(levantandose()); 
			resurreccion = false;
		}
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
		// Worked case: from vida 6 a fusil hit leaves 3, which is not enough, and a bala then
		// leaves 2, so the zombie goes down. Once risen it keeps vida 2, so two more bala hits are
		// needed, and the else branch fires at 0.
		if (vida < 3 && noDosResurreciones == false)
		{
			StartCoroutine(zombieMuere());
			velocidadZombie0 = 0f; 
			animator.SetInteger("vidaAnim", 2);	
			// With the collider off, the zombie's own collider stops raising trigger events, so it
			// takes no damage while lying down.
			collider2D.enabled = false; 
			radioImpactoObjeto.SetActive(false); 
			rigidbody2D.isKinematic = true; 
		}
		else if(vida < 1)
		{
			StartCoroutine(zombieMuere());
		}
	} 
	
	public IEnumerator zombieMuere(){
		// With no health left, the object is destroyed at the end of this frame, which also stops
		// this coroutine before the seven-second wait, so resurreccion is never set.
		if (vida<1)
		{
			animator.SetInteger("vidaAnim", 2);
			int suerte = Random.Range(0,cantidadDeSuerte); 
			if(suerte == 1)
			{
				Instantiate(objDinero[Random.Range(0,objDinero.Length)],transform.position,Quaternion.identity);
				//En el caso de que tenga suerte, se lanza el instaciate pertinente
			}
			Destroy(gameObject); 
		}
		
		yield return new WaitForSeconds(7f);
		velocidadZombie0 = 0f; 
		resurreccion = true;
	}

	/// <summary>
	/// Only the magic notification starts this. It skips the loot roll and destroys the zombie
	/// after one second, whatever vida is.
	/// </summary>
	public IEnumerator zombieMuereCasoEspecial(){
		velocidadZombie0 = 0f; 
		animator.SetInteger("vidaAnim", 2);
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}
	
	public IEnumerator levantandose(){
		// The rest of the restore waits here, so the zombie stays kinematic and unhittable until
		// the rising animation has had two seconds.
		yield return new WaitForSeconds(2f); //Este tiempo de momento coincide con la anim
		animator.SetBool("resucitar",false); 
		velocidadZombie0 = -0.5f;
		collider2D.enabled = true; //Vuelve a tener los propiedades iniciales
		radioImpactoObjeto.SetActive(true); 
		rigidbody2D.isKinematic = false; 
		noDosResurreciones = true; 
		animator.SetInteger("vidaAnim", 4);
	}
	
	void aplicarBombaZombies (Notification notification)
	{		
		gameObject.rigidbody2D.fixedAngle = false; 
		posicionXZombie = gameObject.transform.position.x; 
		float posicionXBomba = (float)notification.data; 
		
		if (posicionXZombie < posicionXBomba){
			velocidadZombie0 = -0.1f;
			rigidbody2D.velocity = new Vector2(-0.1f,3); 
		}
		
		if (posicionXZombie > posicionXBomba){
			velocidadZombie0 = 0.1f;
			rigidbody2D.velocity = new Vector2(1,3); 
		}	
		
		// Forcing vida to 0 makes zombieMuere take its immediate branch, so the knockback set
		// above lasts at most until the end of this frame.
		vida = 0; 
		StartCoroutine (zombieMuere());
	}
}
