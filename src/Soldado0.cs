/*
 * A soldier on one floor with a Fire button; its sprite changes when a special weapon is picked up
 * on its floor. A ComprobarArmaYPlanta naming this floor sets aceptoCambioSkin. ArmaEspecial
 * starts a coroutine that, after 0.15 s, shows the shotgun sprite for weapon 1 or the rifle sprite
 * for weapon 2, and 20 s later restores the pistol sprite.
 */
using UnityEngine;
using System.Collections;

public class Soldado0 : MonoBehaviour {
	
	public Sprite soldadoderechapistola;
	public Sprite soldadoderechaescopeta;
	public Sprite soldadoderechafusil;
	public int xRecarga;
	public int yRecarga;
	public int planta;
	int temporalAsignarSkin;
	bool aceptoCambioSkin;
	bool dosVecesMismaPlanta;
	int plantaTemp;
	
	// Use this for initialization
	void Start () {

		NotificationCenter.DefaultCenter().AddObserver(this, "ArmaEspecial");
		NotificationCenter.DefaultCenter().AddObserver(this, "ComprobarArmaYPlanta");
	
	}
	
	/// <summary>
	/// A message naming another floor leaves the flag as it was.
	/// </summary>
	void ComprobarArmaYPlanta(Notification notification){
		plantaTemp = (int) notification.data;
		if(plantaTemp == planta){
			aceptoCambioSkin = true;
		}
	}
	
	void ArmaEspecial(Notification notification){
		temporalAsignarSkin = (int) notification.data;
		StartCoroutine(volverSkinBasico());
	}
	
	public IEnumerator volverSkinBasico(){
		yield return new WaitForSeconds(0.15f);
		if(temporalAsignarSkin == 1 && aceptoCambioSkin){
			gameObject.GetComponent<SpriteRenderer>().sprite = soldadoderechaescopeta;
		}
		if(temporalAsignarSkin == 2 && aceptoCambioSkin){
				gameObject.GetComponent<SpriteRenderer>().sprite = soldadoderechafusil;
		}

		yield return new WaitForSeconds(20.0f);
		
		// The pistol sprite comes back if this floor accepted a change; the flag is then cleared.
		if(aceptoCambioSkin){
			gameObject.GetComponent<SpriteRenderer>().sprite = soldadoderechapistola;
		}
		aceptoCambioSkin = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI(){
		// The button uses fixed pixel coordinates. It posts recargaArma with 6 and
		// comprobadorPlanta with this floor.
		if(GUI.Button(new Rect(xRecarga, yRecarga, 75, 100), "Fire")){
			audio.Play();
			Debug.Log("Recarga");
			NotificationCenter.DefaultCenter().PostNotification(this, "recargaArma", 6);
			NotificationCenter.DefaultCenter().PostNotification(this, "comprobadorPlanta", planta);
		}

		
	}
	
	/// <summary>
	/// Contact with an object tagged enemigo logs a message and pauses play through Debug.Break.
	/// </summary>
	void OnCollisionStay2D(Collision2D collision){
		if(collision.gameObject.tag == "enemigo"){
			Debug.Log("prueba game over");
			Debug.Break();
		}
	}

}
