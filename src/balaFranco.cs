using UnityEngine;
using System.Collections;

public class balaFranco : MonoBehaviour
{
		
		public LayerMask enemigo; //Me creo una capa específica para encontrarme con el enemigo, de esta forma asocio a la capa enemigo las caracteristas que me interesan segun el id preestablecido 
		
		public float velocidadBala = 25f; //Velocidad adecuada para destrozar zombies
		
		// Use this for initialization
		void Start () {
				rigidbody2D.velocity = new Vector2 (velocidadBala, rigidbody2D.velocity.y); //Comienza a ejecutarse las ordenes pertinentes, en este caso el incremento de velocidad en el eje x	
				Physics2D.IgnoreLayerCollision(16,13);
		}
		
		void FixedUpdate () {
				if(Physics2D.OverlapCircle(transform.position, 0.5f, enemigo)){ //Si la bala choca con el enemigo 
					StartCoroutine(pasoAtras()); //Realizo esta acción, de ejecutar las ordenes de la corrutina 
				}
		}
		
		public IEnumerator pasoAtras(){
			yield return new WaitForSeconds(0.2f); //Si no, me encuentro con que el juego le resta vidas sin haber colisionado con el zombie (colision latente)
			Destroy(gameObject); //No queremos ninguna bala por aqui andando, por tanto la eliminamos, totalmente invisible al jugador 			
		}
}
