/*
 * Gives the barrel a durability taken from the shared barrel upgrade level and wears it down while
 * enemies touch it.
 */
using UnityEngine;

public class Barril : MonoBehaviour {

	public int aguanteBarril = 50;

	// Use this for initialization
	void Start () {
		// Levels 0 to 5 give 50, 75, 125, 175, 225 or 275; any other level keeps the serialized
		// value.
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril == 0){
			aguanteBarril = 50;
		}
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril == 1){
			aguanteBarril = 75;
		}
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril == 2){
			aguanteBarril = 125;
		}
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril == 3){
			aguanteBarril = 175;
		}
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril == 4){
			aguanteBarril = 225;
		}
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril == 5){
			aguanteBarril = 275;
		}
	}
	
	void OnCollisionStay2D(Collision2D collision){
		if(collision.gameObject.tag =="enemigo"){
			// Durability drops by one per physics step of enemy contact; starting from 50, the
			// barrel is destroyed on the 51st step, when it reaches -1.
			aguanteBarril--;
		// The sound plays on passing 224, 174, 124, 74 and 24, so a barrel starting at 125 plays
		// it three times.
		if(aguanteBarril == 24){
				audio.Play();
			}
			if(aguanteBarril == 74){
				audio.Play();
			}
			if(aguanteBarril == 124){
				audio.Play();
			}
			if(aguanteBarril == 174){
				audio.Play();
			}
			if(aguanteBarril == 224){
				audio.Play();
			}
			
			if(aguanteBarril < 0){
				Destroy(gameObject);
			}
		}
	}
	
}
