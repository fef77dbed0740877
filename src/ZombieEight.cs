/*
 * A zombie that walks at velocidadZombie0, attacks any barrel it reaches and loses health by
 * bullet type. Damage, magiaEspecial or a bomb runs zombieMuere: the zombie drifts right (a bomb
 * flings it away instead), plays its death animation, may drop money and is destroyed.
 * acabarPartida removes it at once.
 */
using UnityEngine;
using System.Collections;

public class ZombieEight : MonoBehaviour {

	public AudioClip balaRebote;
	private Animator animator;
	public bool ataqueBarril;
	public GameObject zombieXX8;
	public LayerMask barril;
	public LayerMask bala;
	public LayerMask balaRevolver;
	public LayerMask perdigon;
	public LayerMask balaFusil;
	public LayerMask enemigo;
	public LayerMask balaFranco;
	public Transform radioImpacto;
	public GameObject sangre;
	private float posicionXZombie;
	public GameObject[] objDinero;
	public float velocidadZombie0 = -0.3f;
	public int vida = 2;
	public int cantidadDeSuerte = 5;
	private bool muriendo;

	// Use this for initialization
	void Awake () {
		animator = zombieXX8.GetComponent<Animator>();
	}

	void Start(){
		//Para que los zombies no collisionen entre sí
		Physics2D.IgnoreLayerCollision(8, 8);

		NotificationCenter.DefaultCenter().AddObserver(this, "aplicarBombaZombies");
		NotificationCenter.DefaultCenter().AddObserver(this, "magiaEspecial");
		NotificationCenter.DefaultCenter().AddObserver(this, "acabarPartida");
	}

	void acabarPartida(Notification notification){
		Destroy(gameObject);
	}

	void magiaEspecial(Notification notification){
		StartCoroutine(zombieMuere());
	}

	void FixedUpdate(){
		// Horizontal speed is reapplied every physics step and vertical velocity is kept, so
		// changing velocidadZombie0 is enough to change direction, as zombieMuere and the bomb do.
		rigidbody2D.velocity = new Vector2(velocidadZombie0, rigidbody2D.velocity.y);
		// The barrel attack animation stops once no barril collider lies within 0.3 units of
		// radioImpacto.
		if (!Physics2D.OverlapCircle(radioImpacto.position, 0.3f, barril)) {
			animator.SetBool("ataqueBarril", false);		
		}
	}
		
	/// <summary>
	/// Every trigger entry rechecks all layers, so one contact can apply several damages. With the
	/// default vida of 2, one revolver bullet (2) kills, while a plain bala only plays the hit
	/// sound.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision){
		if (Physics2D.OverlapCircle(radioImpacto.position, 0.3f, barril)) {
			animator.SetBool("ataqueBarril", true);		
		}
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.3f, bala)){
			audio.Play();
		}
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.3f, balaRevolver)){
			vida = vida - 2;
		}
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.2f, perdigon)){
			vida = vida - 4;
		}
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.2f, balaFusil)){
			vida = vida - 3;
		}
		if(Physics2D.OverlapCircle(radioImpacto.position, 0.2f, balaFranco)){
			vida = vida - 5;
		}

		if(vida < 1){
			StartCoroutine(zombieMuere());
			sangre.SetActive(true);
		}
	}
	
	public IEnumerator zombieMuere(){
		if(muriendo) yield break;
		muriendo = true;
		velocidadZombie0 = 1.0f;
		animator.SetInteger("vidaAnim", 0);
		yield return new WaitForSeconds(0.45f); 
		// The int form of Random.Range excludes the upper bound. With cantidadDeSuerte 5 the roll
		// is 0–4, so money drops one time in five.
		int suerte = Random.Range(0, cantidadDeSuerte);
		if(suerte == 1){
			Instantiate(objDinero[Random.Range(0, objDinero.Length)], transform.position, Quaternion.identity);
		}
		Destroy(gameObject);
	}

	void aplicarBombaZombies(Notification notification){
		// Releasing the fixed angle lets the body spin while it is flung.
		gameObject.rigidbody2D.fixedAngle = false;
		posicionXZombie = gameObject.transform.position.x;
		// The payload must be a boxed float x position. Zombies left of it are flung left and
		// those right of it are flung right, both with upward speed 6. A zombie exactly at that
		// position keeps its velocity.
		float posicionBomba = (float) notification.data;
		StartCoroutine(zombieMuere());
		if(posicionXZombie < posicionBomba){
			velocidadZombie0 = -10.0f;
			rigidbody2D.velocity = new Vector2(-20.0f, 6.0f);
		}
		if(posicionXZombie > posicionBomba){
			velocidadZombie0 = 10.0f;
			rigidbody2D.velocity = new Vector2(20.0f, 6.0f);
		}
	}
}
