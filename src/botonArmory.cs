using UnityEngine;
using System.Collections;

public class botonArmory: MonoBehaviour
{ 
	
	void Start ()
	{

	}
	
	void OnMouseDown()
	{ //Al hacer clic reproduzco el sonido del boton y voy a la armeria 
	this.GetComponent<AudioSource>().Play();
	StartCoroutine(irBotonPulsado());
	}
	
	public IEnumerator irBotonPulsado(){ //Corrutina que retrasa la carga de la armeria 
				yield return new WaitForSeconds(1.2f);
				Application.LoadLevel("Armeria");
	} 
}
