/*
 * Credits screen with three buttons: two open the same external page in the browser, and the third
 * plays this object's audio and loads the MainMenu scene one second later.
 */
using UnityEngine;
using System.Collections;

public class Credits : MonoBehaviour {

   public GUISkin botonRecarga;
   private bool botonPulsado = false;

void Start () {

}

void Update () {

}

void OnGUI() {

   GUI.skin = botonRecarga;

// Once the back button is pressed, no buttons are drawn, so the scene load cannot be started
// twice.
if (!botonPulsado) {
	if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.65f, Screen.width*0.52f, Screen.height*0.1f),""))  {
		cargarRecursos();
	}

	if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.65f, Screen.width*0.44f, Screen.height*0.1f),""))  {
		cargarFacebook();
	}

	if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.75f, Screen.width*0.98f, Screen.height*0.1f),""))  {
		StartCoroutine(volverMainMenu());
		botonPulsado = true;
	}
}
}

void cargarRecursos() {

	Application.OpenURL("https://social.example/pages/game-page");
}

void cargarFacebook() {

	Application.OpenURL("https://social.example/pages/game-page");
}

public IEnumerator volverMainMenu () {

audio.Play();
yield return new WaitForSeconds (1.0f);
Application.LoadLevel("MainMenu");
}
}
