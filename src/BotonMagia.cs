/*
 * Charges a special-attack bar each frame and, once it is full, lets one on-screen button fire the
 * special for the current phase: a delayed lightning flash, a spawned helicopter, or three
 * explosions. OnGUI draws the bar and button chosen by reconocedorDeFase, and each effect posts
 * "magiaEspecial" notifications. noDosMagiasCorrutina then hides the controls for five seconds
 * before restarting the charge from zero. After "acabarPartida" nothing is drawn.
 */
using UnityEngine;
using System.Collections;

public class BotonMagia : MonoBehaviour {

   public GameObject explosion1, explosion2, explosion3, HelicopteroJose, particulasBoton;
   private bool girarParticulaBoton = false;
   private float z;
   public float multiplicadorTiempoBarra = 0.00025f;
   /// <summary>
   /// Current bar length in pixels; it is also the width of the clipping group, so it is what the
   /// player sees.
   /// </summary>
   private float pruebaSpecial;
   public Texture2D barraRecargaLaser;
   public GUIStyle barraBomba;
   /// <summary>
   /// magiaCompleta marks a full bar that is ready to fire; noRecargarBarra pauses charging from a
   /// press until the reset coroutine ends.
   /// </summary>
   private bool magiaCompleta, noRecargarBarra;
   /// <summary>
   /// Selects which button block OnGUI draws; only the values 0 to 3 draw anything.
   /// </summary>
   public int reconocedorDeFase;
   private bool noDosMagias;
   public GUISkin botonRecarga;
   public float xRecarga, yRecarga;
   public GameObject rayoMoyano, planoLuz;
   private bool partidaAcabada = false;

void Start() {

	NotificationCenter.DefaultCenter().AddObserver(this, "acabarPartida");
	StartCoroutine(asignarMejoraBotonMagia());
}

void acabarPartida(Notification notification) {

	partidaAcabada = true;
}

void Update () {

	if (!noRecargarBarra) {
	// The step is not scaled by frame time, so filling counts frames: width times 0.00025 per
	// frame reaches the full width after 4000 frames on any screen, or after about 2223 frames at
	// 0.00045. Charging continues past the full mark until a press pauses it.
	pruebaSpecial += Screen.width * multiplicadorTiempoBarra;

	if (pruebaSpecial >= Screen.width) {
	magiaCompleta = true;
	particulasBoton.SetActive(true);
	girarParticulaBoton = true;
	}
	}

	if (girarParticulaBoton) {
       z += 0.1f;
       particulasBoton.transform.rotation = Quaternion.Euler (0,0,z);
	}
}

public IEnumerator asignarMejoraBotonMagia() {

// For the first 0.3 s the inspector value applies; upgrade levels outside 0 to 4 leave it
// unchanged.
yield return new WaitForSeconds (0.3f);

if (EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial == 0) multiplicadorTiempoBarra = 0.00025f;
if (EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial == 1) multiplicadorTiempoBarra = 0.00030f;
if (EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial == 2) multiplicadorTiempoBarra = 0.00035f;
if (EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial == 3) multiplicadorTiempoBarra = 0.00040f;
if (EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial == 4) multiplicadorTiempoBarra = 0.00045f;
}

void OnGUI () {

if (!partidaAcabada) {
// PRIMER BOTON MAGIA

if (!noDosMagias && reconocedorDeFase == 0) {
// The group is pruebaSpecial pixels wide, so it clips the nearly full-width box drawn inside it,
// and the visible bar grows with the charge.
GUI.BeginGroup (new Rect (Screen.width * 0.01f, Screen.height * 0.148f, pruebaSpecial, Screen.height * 0.03f));

	GUI.Box (new Rect(0,0,Screen.width*0.98f, Screen.height*0.08f), barraRecargaLaser, barraBomba);

GUI.EndGroup ();

	GUI.skin = botonRecarga;

	if (GUI.Button(new Rect(Screen.width * xRecarga, Screen.height * yRecarga, Screen.width*0.35f, Screen.height*0.18f),""))  {
		// Presses before the bar is full are ignored. A valid press hides the button, stops
		// charging and turns off the ready particles until noDosMagiasCorrutina resets them.
		if (magiaCompleta) {
		planoLuz.SetActive(true);
		noDosMagias = true;
		StartCoroutine(cuentaAtrasChispazo());
		StartCoroutine(noDosMagiasCorrutina());
		magiaCompleta = false;
		noRecargarBarra = true;
		particulasBoton.SetActive(false);
		girarParticulaBoton = false;
		}
	}
}

// PRIMER BOTON SEGUNDA MAGIA

if (!noDosMagias && reconocedorDeFase == 1) {
GUI.BeginGroup (new Rect (Screen.width * 0.01f, Screen.height * 0.135f, pruebaSpecial, Screen.height * 0.03f));
	GUI.Box (new Rect(0,0,Screen.width*0.98f, Screen.height*0.08f), barraRecargaLaser, barraBomba);
GUI.EndGroup ();

	GUI.skin = botonRecarga;

	if (GUI.Button(new Rect(Screen.width * xRecarga, Screen.height * yRecarga, Screen.width*0.35f, Screen.height*0.18f),""))  {
		if (magiaCompleta) {
		// The four helicopter hits come from accionesDelHelicoptero at 4.45, 6.2, 7.95 and 9.7 s
		// after the press, so some land after the five-second lockout.
		Instantiate(HelicopteroJose, new Vector3(-20.26f, 1.1f, -13.91f), Quaternion.identity);
		StartCoroutine(accionesDelHelicoptero());
		noDosMagias = true;
		StartCoroutine(noDosMagiasCorrutina());
		magiaCompleta = false;
		noRecargarBarra = true;
		particulasBoton.SetActive(false);
		girarParticulaBoton = false;
		}
	}
}

// PRIMER BOTON TERCERA MAGIA

if (!noDosMagias && reconocedorDeFase == 2) {
GUI.BeginGroup (new Rect (Screen.width * 0.01f, Screen.height * 0.095f, pruebaSpecial, Screen.height * 0.03f));
	GUI.Box (new Rect(0,0,Screen.width*0.98f, Screen.height*0.08f), barraRecargaLaser, barraBomba);
GUI.EndGroup ();

	GUI.skin = botonRecarga;

	if (GUI.Button(new Rect(Screen.width * xRecarga, Screen.height * yRecarga, Screen.width*0.35f, Screen.height*0.125f),""))  {
		if (magiaCompleta) {
		StartCoroutine(activarExplosiones());
		noDosMagias = true;
		StartCoroutine(noDosMagiasCorrutina());
		magiaCompleta = false;
		noRecargarBarra = true;
		particulasBoton.SetActive(false);
		girarParticulaBoton = false;
		}
	}
}

// PRIMER BOTON CUARTA MAGIA

if (!noDosMagias && reconocedorDeFase == 3) {
GUI.BeginGroup (new Rect (Screen.width * 0.01f, Screen.height * 0.095f, pruebaSpecial, Screen.height * 0.03f));
	GUI.Box (new Rect(0,0,Screen.width*0.98f, Screen.height*0.08f), barraRecargaLaser, barraBomba);
GUI.EndGroup ();

	GUI.skin = botonRecarga;

	// Phase 3 draws and fires exactly like phase 2.
	if (GUI.Button(new Rect(Screen.width * xRecarga, Screen.height * yRecarga, Screen.width*0.35f, Screen.height*0.125f),""))  {
		if (magiaCompleta) {
		StartCoroutine(activarExplosiones());
		noDosMagias = true;
		StartCoroutine(noDosMagiasCorrutina());
		magiaCompleta = false;
		noRecargarBarra = true;
		particulasBoton.SetActive(false);
		girarParticulaBoton = false;
		}
	}
}
}
}

public IEnumerator cuentaAtrasChispazo () {

// The flash appears 2.65 s after the press, posts a single "magiaEspecial" and hides again 0.75 s
// later.
yield return new WaitForSeconds (2.65f);
rayoMoyano.SetActive(true);
NotificationCenter.DefaultCenter().PostNotification(this, "magiaEspecial");
yield return new WaitForSeconds (0.75f);
rayoMoyano.SetActive(false);

}

public IEnumerator noDosMagiasCorrutina () {
// Five seconds after any press, this empties the bar and resumes charging, whichever effect was
// fired.
yield return new WaitForSeconds (5f);
noDosMagias = false;
pruebaSpecial = 0;
noRecargarBarra = false;

}

public IEnumerator accionesDelHelicoptero () {

yield return new WaitForSeconds (4.45f);
NotificationCenter.DefaultCenter().PostNotification(this, "magiaEspecial");
yield return new WaitForSeconds (1.75f);
NotificationCenter.DefaultCenter().PostNotification(this, "magiaEspecial");
yield return new WaitForSeconds (1.75f);
NotificationCenter.DefaultCenter().PostNotification(this, "magiaEspecial");
yield return new WaitForSeconds (1.75f);
NotificationCenter.DefaultCenter().PostNotification(this, "magiaEspecial");

}

public IEnumerator activarExplosiones () {

// The explosions appear 0.3 s apart, with notifications only at the first and the third, and all
// three switch off one second after the third.
explosion1.SetActive(true);
NotificationCenter.DefaultCenter().PostNotification(this, "magiaEspecial");
yield return new WaitForSeconds (0.3f);
explosion2.SetActive(true);
yield return new WaitForSeconds (0.3f);
NotificationCenter.DefaultCenter().PostNotification(this, "magiaEspecial");
explosion3.SetActive(true);
yield return new WaitForSeconds (1f);
explosion1.SetActive(false);
explosion2.SetActive(false);
explosion3.SetActive(false);

}
}
