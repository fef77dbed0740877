/*
 * A pulsing special-weapon pickup that vanishes after six seconds unless clicked. Its floor number
 * arrives through asignarPlantaAArma. A click posts ArmaEspecial with weapon 1 and then
 * ComprobarArmaYPlanta with that floor, so soldiers on the matching floor switch weapons, and then
 * destroys the pickup.
 */
using UnityEngine;
using System.Collections;

public class Revolver : MonoBehaviour {

	public LayerMask arma;
	public int plantaArma;
	bool crecerArma = true;
	float x = 0.4527f;
	float y = 0.4527f;
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "asignarPlantaAArma");
		StartCoroutine(desaparecerArma());
	}

	void asignarPlantaAArma(Notification notification){
		plantaArma = (int) notification.data;
	}

	// Update is called once per frame
	void Update () {
	
		// Scale swings between about 0.45 and 0.558 in steps of 0.004 per frame, while z stays at
		// 0.4527.
		if(crecerArma){
			x+= 0.004f;
			y+=0.004f;
			gameObject.transform.localScale = new Vector3(x, y, 0.4527f);
			
			if(x>=0.5582f){
				crecerArma = false;
			}
		}
		
		if(!crecerArma){
			x-= 0.004f;
			y-=0.004f;
			gameObject.transform.localScale = new Vector3(x, y, 0.4527f);
			
			if(x<=0.45f){
				crecerArma = true;
			}
			
		}
	}

	void OnMouseDown(){
		// Soldado0's ArmaEspecial handler waits 0.15 s before reading the acceptance that the
		// following ComprobarArmaYPlanta sets.
		NotificationCenter.DefaultCenter().PostNotification(this, "ArmaEspecial", 1);
		NotificationCenter.DefaultCenter().PostNotification(this, "ComprobarArmaYPlanta", plantaArma);
		Destroy(gameObject);
	}

	public IEnumerator desaparecerArma(){
		yield return new WaitForSeconds(6.0f);
		Destroy(gameObject);
	}

}
