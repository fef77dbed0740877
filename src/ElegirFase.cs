/*
 * Level-select menu: on start, wooden planks drop away to reveal levels unlocked by saved wave
 * counts, each sign shows its wave count as a Roman numeral, and buttons load the chosen scene.
 * Start launches staggered plank coroutines that play a sound, hand the plank to physics and set a
 * flag that Update uses to spin it. OnGUI draws five buttons. Locked levels ignore clicks, and the
 * first accepted click blocks every other button, plays the reload sound and loads the scene one
 * second later.
 */
using UnityEngine;
using System.Collections;

public class ElegirFase : MonoBehaviour {

  public GUISkin botonRecarga;
  /// <summary>
  /// This is set by the first accepted click and never cleared, since the scene is about to be
  /// replaced.
  /// </summary>
  private bool noTocarDosVeces = false;
  public TextMesh waveTech, waveBio, waveRuins, waveUnder;
  /// <summary>
  /// These stay null when a counter is 0 or below, because darValoresOlasMaximas assigns only for
  /// values of 1 and up.
  /// </summary>
  private string romanosWaveLevelChooseTech, romanosWaveLevelChooseBio, romanosWaveLevelChooseRuins, romanosWaveLevelChooseUnder;
  public GameObject planchaInicial, planchaArriba, planchaMedio, planchaAbajo;
  /// <summary>
  /// Each flag is set once by its plank coroutine and never cleared.
  /// </summary>
  private bool girarPlanchaInicial = false, girarPlanchaArriba = false, girarPlanchaMedio = false, girarPlanchaAbajo = false;
  /// <summary>
  /// These hold the accumulated X angles of the four planks, growing one degree per frame while
  /// each plank's flag is set.
  /// </summary>
  private float x1, x2, x3, x4;
  /// <summary>
  /// All sounds share this object's single AudioSource, so each coroutine swaps the clip before
  /// playing.
  /// </summary>
  public AudioClip maderaCae, sonidoRecarga, maderaCae2;

void Start() {
	StartCoroutine(darValoresOlasMaximas());

	// These thresholds match the ones OnGUI checks, so a plank falls exactly when the level behind
	// it accepts clicks: for example, numeroWaveLabBio of 6 both drops the middle plank and
	// unlocks the light ruins button.
	if (EstadoJuego.estadoJuego.numeroWaveLabScience >= 3) StartCoroutine(animarTablonArriba());
	if (EstadoJuego.estadoJuego.numeroWaveLabBio >= 6) StartCoroutine(animarTablonMedio());
	if (EstadoJuego.estadoJuego.numeroWaveBuilding >= 8) StartCoroutine(animarTablonAbajo());
	// The initial plank always falls, since the tech lab has no unlock condition.
	StartCoroutine(animarTablonInicial());

	// Each coroutine runs only up to its first wait here, so this clip is already set when
	// animarTablonInicial plays at 0.25 s; the other planks assign their own clips later.
	audio.clip = maderaCae;
}

void Update() {
 // Once started, the rotation never stops, so each released plank keeps spinning for the rest of
 // the scene.
 if (girarPlanchaInicial) {
       x1 += 1; planchaInicial.transform.rotation = Quaternion.Euler (x1,0,0);
	}
	
 if (girarPlanchaArriba) {
       x2 += 1; planchaArriba.transform.rotation = Quaternion.Euler (x2,0,0);
	}

 if (girarPlanchaMedio) {
       x3 += 1; planchaMedio.transform.rotation = Quaternion.Euler (x3,0,0);
	}
	
	 if (girarPlanchaAbajo) {
       x4 += 1; planchaAbajo.transform.rotation = Quaternion.Euler (x4,0,0);
	}
}

void OnGUI() {

   // The skin applies to every button below, and all of them have empty labels, so their look
   // comes from the skin alone.
   GUI.skin = botonRecarga;

//Boton elegir laboratorio de ciencia
	if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.05f, Screen.width*0.98f, Screen.height*0.2f),""))  {
	   // The flag is checked inside the button, so any later press is ignored while the first load
	   // is pending.
	   if (!noTocarDosVeces) {
		noTocarDosVeces = true;
		StartCoroutine(cargarTechLab());
		}
	}
	
//Boton elegir laboratorio biología
	if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.25f, Screen.width*0.98f, Screen.height*0.2f),""))  {
	 // The bio lab unlocks when the tech-lab counter reaches 3; below that, the click is dropped
	 // without feedback.
	 if (!noTocarDosVeces && EstadoJuego.estadoJuego.numeroWaveLabScience >= 3) {
		noTocarDosVeces = true;
		StartCoroutine(cargarBioLab());
		}
	}
	
//Boton elegir ruinas de la luz
	if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.45f, Screen.width*0.98f, Screen.height*0.2f),""))  {
	 // Light ruins need numeroWaveLabBio of at least 6.
	 if (!noTocarDosVeces && EstadoJuego.estadoJuego.numeroWaveLabBio >= 6) {
		noTocarDosVeces = true;
		StartCoroutine(cargarLightRuin());
		}
	}
	
//Boton elegir edificio de consultas
	if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.65f, Screen.width*0.98f, Screen.height*0.15f),""))  {
	 // The last level needs numeroWaveBuilding of at least 8.
	 if (!noTocarDosVeces && EstadoJuego.estadoJuego.numeroWaveBuilding >= 8) {
		noTocarDosVeces = true;
		StartCoroutine(cargarUnderGround());
		}
	}
	
//Boton atrás
	if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.85f, Screen.width*0.34f, Screen.height*0.14f),""))  {
	   // The back button needs no unlock and leads to the ModeGame scene.
	   if (!noTocarDosVeces) {
		noTocarDosVeces = true;
		StartCoroutine(volverAtras());
		}
	}
}

public IEnumerator cargarTechLab() {
// This switches to the reload sound and waits one second so it is heard before LoadLevel replaces
// the scene; the loaders below follow the same pattern.
audio.clip = sonidoRecarga;
audio.Play();
yield return new WaitForSeconds (1.0f);
    // Scene names must match scenes included in the build settings.
    Application.LoadLevel("TechLab");
}

public IEnumerator cargarBioLab() {
audio.clip = sonidoRecarga;
audio.Play();
yield return new WaitForSeconds (1.0f);
    Application.LoadLevel("BioLab");
}

public IEnumerator cargarLightRuin() {
audio.clip = sonidoRecarga;
audio.Play();
yield return new WaitForSeconds (1.0f);
    Application.LoadLevel("LightRuin");
}

public IEnumerator cargarUnderGround() {
audio.clip = sonidoRecarga;
audio.Play();
yield return new WaitForSeconds (1.0f);
    Application.LoadLevel("UnderGround");
}

public IEnumerator volverAtras() {
audio.clip = sonidoRecarga;
audio.Play();
yield return new WaitForSeconds (1.0f);
    Application.LoadLevel("ModeGame");
}


public IEnumerator darValoresOlasMaximas() {
    // Until this delay ends, the signs keep whatever text they already had.
    yield return new WaitForSeconds (0.5f);
    
//Pasar números totales de ola a números romanos de Lab science - empieza en 0
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 1) {
    romanosWaveLevelChooseTech = "I";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 2) {
    romanosWaveLevelChooseTech = "II";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 3) {
    romanosWaveLevelChooseTech = "III";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 4) {
    romanosWaveLevelChooseTech = "IV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 5) {
    romanosWaveLevelChooseTech = "V";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 6) {
    romanosWaveLevelChooseTech = "VI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 7) {
    romanosWaveLevelChooseTech = "VII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 8) {
    romanosWaveLevelChooseTech = "VIII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 9) {
    romanosWaveLevelChooseTech = "IX";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 10) {
    romanosWaveLevelChooseTech = "X";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 11) {
    romanosWaveLevelChooseTech = "XI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 12) {
    romanosWaveLevelChooseTech = "XII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 13) {
    romanosWaveLevelChooseTech = "XIII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 14) {
    romanosWaveLevelChooseTech = "XIV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 15) {
    romanosWaveLevelChooseTech = "XV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience == 16) {
    romanosWaveLevelChooseTech = "XVI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabScience > 16) {
    romanosWaveLevelChooseTech = "WTF";
  }
  
//Pasar números totales de ola a números romanos de Lab Bio - empieza en 0
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 1) {
    romanosWaveLevelChooseBio = "I";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 2) {
    romanosWaveLevelChooseBio = "II";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 3) {
    romanosWaveLevelChooseBio = "III";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 4) {
    romanosWaveLevelChooseBio = "IV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 5) {
    romanosWaveLevelChooseBio = "V";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 6) {
    romanosWaveLevelChooseBio = "VI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 7) {
    romanosWaveLevelChooseBio = "VII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 8) {
    romanosWaveLevelChooseBio = "VIII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 9) {
    romanosWaveLevelChooseBio = "IX";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 10) {
    romanosWaveLevelChooseBio = "X";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 11) {
    romanosWaveLevelChooseBio = "XI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 12) {
    romanosWaveLevelChooseBio = "XII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 13) {
    romanosWaveLevelChooseBio = "XIII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 14) {
    romanosWaveLevelChooseBio = "XIV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 15) {
    romanosWaveLevelChooseBio = "XV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio == 16) {
    romanosWaveLevelChooseBio = "XVI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveLabBio > 16) {
    romanosWaveLevelChooseBio = "WTF";
  }
  
//Pasar números totales de ola a números romanos de Ruinas - empieza en 0
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 1) {
    romanosWaveLevelChooseRuins = "I";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 2) {
    romanosWaveLevelChooseRuins = "II";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 3) {
    romanosWaveLevelChooseRuins = "III";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 4) {
    romanosWaveLevelChooseRuins = "IV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 5) {
    romanosWaveLevelChooseRuins = "V";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 6) {
    romanosWaveLevelChooseRuins = "VI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 7) {
    romanosWaveLevelChooseRuins = "VII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 8) {
    romanosWaveLevelChooseRuins = "VIII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 9) {
    romanosWaveLevelChooseRuins = "IX";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 10) {
    romanosWaveLevelChooseRuins = "X";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 11) {
    romanosWaveLevelChooseRuins = "XI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 12) {
    romanosWaveLevelChooseRuins = "XII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 13) {
    romanosWaveLevelChooseRuins = "XIII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 14) {
    romanosWaveLevelChooseRuins = "XIV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 15) {
    romanosWaveLevelChooseRuins = "XV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding == 16) {
    romanosWaveLevelChooseRuins = "XVI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveBuilding > 16) {
    romanosWaveLevelChooseRuins = "WTF";
  }

//Pasar números totales de ola a números romanos de UnderGround - empieza en 0
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 1) {
    romanosWaveLevelChooseUnder = "I";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 2) {
    romanosWaveLevelChooseUnder = "II";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 3) {
    romanosWaveLevelChooseUnder = "III";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 4) {
    romanosWaveLevelChooseUnder = "IV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 5) {
    romanosWaveLevelChooseUnder = "V";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 6) {
    romanosWaveLevelChooseUnder = "VI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 7) {
    romanosWaveLevelChooseUnder = "VII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 8) {
    romanosWaveLevelChooseUnder = "VIII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 9) {
    romanosWaveLevelChooseUnder = "IX";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 10) {
    romanosWaveLevelChooseUnder = "X";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 11) {
    romanosWaveLevelChooseUnder = "XI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 12) {
    romanosWaveLevelChooseUnder = "XII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 13) {
    romanosWaveLevelChooseUnder = "XIII";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 14) {
    romanosWaveLevelChooseUnder = "XIV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 15) {
    romanosWaveLevelChooseUnder = "XV";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground == 16) {
    romanosWaveLevelChooseUnder = "XVI";
  }
  if (EstadoJuego.estadoJuego.numeroWaveUnderground > 16) {
    romanosWaveLevelChooseUnder = "WTF";
  }
  
  //Asignar cartelitos
	waveTech.text = romanosWaveLevelChooseTech;
	waveBio.text = romanosWaveLevelChooseBio;
	// A null string from a counter of 0 or below is assigned to its sign unchanged.
	waveRuins.text = romanosWaveLevelChooseRuins;
	waveUnder.text = romanosWaveLevelChooseUnder;
}

public IEnumerator animarTablonInicial() {
// Plank delays of 0.25, 0.75, 1.25 and 1.75 s stagger the drops half a second apart.
yield return new WaitForSeconds(0.25f);
audio.Play();
// Turning off kinematic mode hands the plank to the physics engine so it falls, and the flag then
// starts its spin in Update.
planchaInicial.rigidbody2D.isKinematic = false;
girarPlanchaInicial = true;
}

public IEnumerator animarTablonArriba() {
yield return new WaitForSeconds(0.75f);
// Plank sounds alternate between maderaCae and maderaCae2, and each one replaces the previous clip
// on the shared source.
audio.clip = maderaCae2;
audio.Play();
planchaArriba.rigidbody2D.isKinematic = false;
girarPlanchaArriba = true;
}

public IEnumerator animarTablonMedio() {
yield return new WaitForSeconds(1.25f);
audio.clip = maderaCae;
audio.Play();
planchaMedio.rigidbody2D.isKinematic = false;
girarPlanchaMedio = true;
}

public IEnumerator animarTablonAbajo() {
// The bottom plank waits longest, so its drop comes last when all three locked levels are open.
yield return new WaitForSeconds(1.75f);
audio.clip = maderaCae2;
audio.Play();
planchaAbajo.rigidbody2D.isKinematic = false;
girarPlanchaAbajo = true;
}
}
