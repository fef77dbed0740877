using UnityEngine;
using System.Collections;

public class ZombieResucitador : MonoBehaviour {
	
	public LayerMask bala; 
	public LayerMask perdigon; 
	public LayerMask balaFusil; 
	public LayerMask enemigo; 
	public LayerMask balaFranco;
	public Transform radioImpactoR; //Necesito capturar la bala explicitamente con el transform (para que sea robusto con la baja resolucion), por tanto me creo un transform, y agrupo conjunto de pixeles detras de la bala (resol bajas), asi hago una caject con el transform 
	
	bool resurreccion = false; 
	
	public GameObject[] objDinero;
	
	public float velocidadZombie0 = -0.75f;
	public int vida = 6; //La vida con la que mueres, haciendo daño a partir de esta seria 6 - 2 = 4 -> Le has pegado dos veces para volver a levantarse y a la tercera ya esta muerto seguro 
	float rotacionZombie = -90f; //La angulacion que tenemos en tierra, por si le hemos de girar, y levantarse cuando resucite 
	public int cantidadDeSuerte = 5; //Este objeto es otro elemento, por tanto teniendo como numero critico el 5, si nos sale el 1, soltara dinero 
	
	void Start () {
		Physics2D.IgnoreLayerCollision (8,8); //Los objetos de la Layer 8 no colisionan entre si
	}
	
	void Update () {
		if (resurreccion == true && rotacionZombie < 0) //Para que el Zombie vaya girando lentamente y asi simular resurreccion, giro en Update para evitar problemas con el fixedUpdate, si el bool resurreccion es true (ver corrutina de zombieMuere) pasa a la siguiente accion, y asi la de rotaciones, hasta llegar al valor 0, y terminamos todo lo que acabamos de realizar 
		{
			transform.rotation = Quaternion.Euler(0,0,rotacionZombie); //Giramos a la angulacion que tenemos en relacion con la rotacionZombie 
			rotacionZombie=rotacionZombie+1;
		}
		if(rotacionZombie == 0) {//La angulacion de 0, es para que se ponga de pie, tengo que interpretarlo asi 
			gameObject.rigidbody2D.fixedAngle = true; //Para que se mantenga en pie 
			velocidadZombie0 = -0.75f; //Para que vuelva a tener la misma velocidad 
		}
	}
	
	void FixedUpdate () {
		rigidbody2D.velocity = new Vector2(velocidadZombie0, rigidbody2D.velocity.y);
	}
	
	void OnTriggerEnter2D (Collider2D collision){ 
		if(Physics2D.OverlapCircle(radioImpactoR.position, 0.3f, bala))
		{
			Debug.Log("Tocado"); 
			vida--; 
		}
		if(Physics2D.OverlapCircle(radioImpactoR.position, 0.2f, perdigon)) //Daño producido por el perdigon 
		{
			vida=vida-3; 
		}
		if(Physics2D.OverlapCircle(radioImpactoR.position, 0.2f, balaFusil)) //Daño de la bala recibida por el fusil 
		{
			vida=vida-4; 
		}
		if(Physics2D.OverlapCircle(radioImpactoR.position, 0.2f, balaFranco)) //Daño producido por el francotirador 
		{
			vida=vida-6; 
		}
		if(vida < 3) //Si pierde la vida, se gira, empieza a realizar la corrutina, y su velocidad pasa a 0 
		{
			StartCoroutine(zombieMuere());
			gameObject.rigidbody2D.fixedAngle = false; //Quito la angulacion fija, para que pueda girarse 
			velocidadZombie0 = 0f; //En ese momento, cuando cae y deja de levantarse, su velocidad pasa a ser nula 
		}
	} 
	
	public IEnumerator zombieMuere(){
		if (vida<1)
		{ //Para que no me entre en el caso de vida intermedia (3-1) Si pierde todas sus vidas realiza esta accion 
			int suerte = Random.Range(0,cantidadDeSuerte); //Calculo la suerte 
			Debug.Log(suerte);
			if(suerte == 1) //Si esta los puntos de suerte preestablecidos, me crea el objeto dinero en el lugar del zombie 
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
}
