using UnityEngine;
using System.Collections;

public class MainMenu: MonoBehaviour {

    //para que no puedan pulsarse varias veces
    private bool botonPulsado;
    public GUISkin botonRecarga;

	// Use this for initialization
	void Start () {
	
	}

    //método que pinta la interfaz del gamePlay
    void OnGUI()
    {
        //en android da error chulisimo OutOfMemory hay que cargar de nuevo la GUI.skin
        GUI.skin = botonRecarga;

        //minimos y máximos del boton menú (usados en todos menús), es el invisible, cambia theme para ver
        if (!botonPulsado)
        {
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.35f, Screen.width * 0.45f, Screen.height * 0.28f),
                string.Empty))
            {
                StartCoroutine(cargarSceneLevels());
                botonPulsado = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.65f, Screen.width * 0.33f, Screen.height * 0.18f),
                string.Empty))
            {
                StartCoroutine(cargarCredits());
                botonPulsado = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.65f, Screen.width * 0.33f, Screen.height * 0.18f),
                string.Empty))
            {
                cargarRate();
                botonPulsado = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.69f, Screen.height * 0.65f, Screen.width * 0.31f, Screen.height * 0.18f),
                string.Empty))
            {
                StartCoroutine(salirDeJuego());
                botonPulsado = true;
            }
        }
    }
    //al volver de la tienda (Rate) el menú vuelve a mostrarse
    void OnApplicationPause(bool pausado)
    {
        if (!pausado) botonPulsado = false;
    }
    public IEnumerator cargarSceneLevels()
    {
        audio.Play();
        yield return new WaitForSeconds(1);
        Application.LoadLevel("ModeGame");
    }
    public IEnumerator cargarCredits()
    {
        audio.Play();
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Credits");
    }
    private void cargarRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Tordenix.ZombieAlfa&hl=es");
    }
    public IEnumerator salirDeJuego()
    {
        yield return new WaitForSeconds(1.2f);
        Application.Quit();
    }
}
