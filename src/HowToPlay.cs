using UnityEngine;

public class HowToPlay : MonoBehaviour {

    public GUISkin botonRecarga;

    //imagenes de como jugar
    public GameObject iniciandoExpl;
    public GameObject dispararExpl;
    public GameObject reloadExpl;
    public GameObject friendlyFireExpl;
    public GameObject specialExpl;
    public GameObject moneyWaveExpl;
    public GameObject finExpl;

    //paso numero que vamos en como jugar
    private int numeroDePaso;

    //para saber si salimos por el botón MainMenu
    private bool botonPulsado;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //método que pinta la interfaz del gamePlay
    void OnGUI()
    {
       //en android da error chulisimo OutOfMemory hay que cargar de nuevo la GUI.skin
        GUI.skin = botonRecarga;
        //minimos y máximos del boton menú (usados en todos menús), es el invisible, cambia theme para ver
        if (!botonPulsado)
        {
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.98f, Screen.height * 0.75f),
                string.Empty))
            {
                numeroDePaso++;
                actualizarHowToPlay();
            }
            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.76f, Screen.width * 0.39f, Screen.height * 0.23f),
                string.Empty))
            {
                Application.LoadLevel("ModeGame");
                botonPulsado = true;
            }
        }
    }
    void actualizarHowToPlay()
    {
        if (numeroDePaso == 1)
        {
            iniciandoExpl.SetActive(false);
            dispararExpl.SetActive(true);
        }
        if (numeroDePaso == 2)
        {
            dispararExpl.SetActive(false);
            reloadExpl.SetActive(true);
        }
        if (numeroDePaso == 3)
        {
            reloadExpl.SetActive(false);
            friendlyFireExpl.SetActive(true);
        }
        if (numeroDePaso == 4)
        {
            friendlyFireExpl.SetActive(false);
            specialExpl.SetActive(true);
        }
        if (numeroDePaso == 5)
        {
            specialExpl.SetActive(false);
            moneyWaveExpl.SetActive(true);
        }
        if (numeroDePaso > 5)
        {
            moneyWaveExpl.SetActive(false);
            finExpl.SetActive(true);
        }
    }
}
