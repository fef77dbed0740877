/*
 * A mode-select menu with a pulsing Armory title and four captionless GUI buttons sized as
 * fractions of the screen. A press plays the click sound, waits one second and loads the Armeria,
 * Levels, HowToPlay or MainMenu scene.
 */
using UnityEngine;
using System.Collections;

public class SelectMode : MonoBehaviour {
	
	public GUISkin botonRecarga;
	
	/// <summary>
	/// Once this is set, OnGUI draws no buttons, so a second press cannot start another load during
	/// the one-second delay.
	/// </summary>
	bool botonPulsado;

	public TextMesh Armory;
	float x = 0.2131f;
	float y = 0.1946f;
	bool crecerLetra = true;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Title scale moves by 0.001 per frame between 0.2 and 0.225 on both axes, while z stays
		// at 1.346.
		if(crecerLetra){
			x+= 0.001f;
			y+=0.001f;
			Armory.transform.localScale = new Vector3(x, y, 1.346f);
			if(x>=0.225f){
				crecerLetra = false;
			}
		}
		if(!crecerLetra){
			x-= 0.001f;
			y-=0.001f;
			Armory.transform.localScale = new Vector3(x, y, 1.346f);
			if(x<=0.2f){
				crecerLetra = true;
			}
		}
	}
	
	void OnGUI(){
		GUI.skin= botonRecarga;
		if(!botonPulsado){

			// The empty captions leave the look to the botonRecarga skin. Each rectangle is a
			// screen fraction; for example, this one starts 1% in from the top-left corner and
			// spans 98% of the width and 23% of the height.
			if(GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.98f, Screen.height * 0.23f), string.Empty)){
				StartCoroutine(cargarSceneArmory());
				botonPulsado = true;
			}

			if(GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.25f, Screen.width * 0.98f, Screen.height * 0.23f), string.Empty)){
				StartCoroutine(cargarOne());
				botonPulsado = true;
			}

			if(GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.73f, Screen.width * 0.49f, Screen.height * 0.1f), string.Empty)){
				StartCoroutine(cargarHowToPlay());
				botonPulsado = true;
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.73f, Screen.width * 0.44f, Screen.height * 0.1f), string.Empty)){
				StartCoroutine(cargarBack());
				botonPulsado = true;
			}
		}
	}

	public IEnumerator cargarSceneArmory(){
		this.audio.Play();
		// The one-second wait lets the click sound play before the scene changes.
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("Armeria");	
	}
	
	public IEnumerator cargarOne(){
		this.audio.Play();
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("Levels");
	}

	public IEnumerator cargarHowToPlay(){
		this.audio.Play();
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("HowToPlay");
	}
	
	public IEnumerator cargarBack(){
		this.audio.Play();
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("MainMenu");
	}
}
