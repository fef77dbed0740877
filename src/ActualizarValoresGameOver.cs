/*
 * Shows the game-over results each time the object is enabled. It copies the run's money from
 * puntuacion into the shared EstadoJuego.estadoJuego, raises the stored best wave for the current
 * phase when this run beat it, turns the reached and best waves into Roman numerals for two
 * TextMesh labels, and then saves. Start plays a delayed voice clip and, for phases 3 and 4,
 * prepares an interstitial that the restart and menu buttons later show. OnGUI draws those two
 * buttons, which reload the phase's scene or the main menu. Unity calls OnEnable before Start, so
 * the first save happens before the ad is prepared.
 */
using UnityEngine;
using System.Collections;

public class ActualizarValoresGameOver : MonoBehaviour {
	
	/// <summary>
	/// Skin applied in OnGUI to both buttons; since their labels are empty, all of their look comes
	/// from here.
	/// </summary>
	public GUISkin botonRecarga;
	/// <summary>
	/// Phase selector: 1 to 4 pick the best-wave counter, the ValueMax source and the scene to
	/// reload (TechLab, BioLab, LightRuin, UnderGround). Any other value updates no counter, leaves
	/// ValueMax unset and reloads nothing.
	/// </summary>
	public int numeroDeFase;
	public TextMesh ValueWave;
	public TextMesh ValueMax;
	public TextMesh valueMoney;
	/// <summary>
	/// Roman text of the wave reached in this run. The four strings below hold each phase's best
	/// wave, and only the one for numeroDeFase is ever filled.
	/// </summary>
	string romanosWaveGameOver;
	string romanosWaveGameOverTechLab;
	string romanosWaveGameoverBioLab;
	string romanosWaveGameOverBuilding;
	string romanosWaveGameOverUnderGround;
	/// <summary>
	/// Source of the run's money (dineroActual) and reached wave (numeroDeOla), read again on every
	/// enable.
	/// </summary>
	public Puntuacion puntuacion;
	public int dineroEnGameOver;


	// Use this for initialization
	void Start () {
		// The voice waits one second in a coroutine, so it starts after the screen has appeared.
		StartCoroutine(vozGameOver());
		
		// Only phases 3 and 4 request an interstitial, matching the ShowInterstitial calls in
		// OnGUI, so one has been requested before either button can be pressed.
		if(numeroDeFase == 3 || numeroDeFase == 4){
			string[] testDevices = new string[] {"TEST_DEVICE_ID"};
			EasyGoogleMobileAds.GetInterstitialManager().SetTestDevices(true,testDevices);
			EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial("YOUR_AD_UNIT_ID");
		}
	}
	
	/// <summary>
	/// Runs on every enable, not once, so each enable overwrites the money state, may raise the
	/// best wave and saves again.
	/// </summary>
	void OnEnable() {
		//Ponemos el estado del dinero a la cantidad de dinero que haya aslcanzado el jugador
		EstadoJuego.estadoJuego.estadoDinero = puntuacion.dineroActual;
		
		
		
		// Maps waves 1 to 16 to numerals and anything above 16 to "WTF". A wave below 1 matches no
		// branch and leaves the previous string, which is null on the first enable.
		if(puntuacion.numeroDeOla == 1){
			romanosWaveGameOver = "I";
		}
		if(puntuacion.numeroDeOla == 2){
			romanosWaveGameOver = "II";
		}
		if(puntuacion.numeroDeOla == 3){
			romanosWaveGameOver = "III";
		}
		if(puntuacion.numeroDeOla == 4){
			romanosWaveGameOver = "IV";
		}
		if(puntuacion.numeroDeOla == 5){
			romanosWaveGameOver = "V";
		}
		if(puntuacion.numeroDeOla == 6){
			romanosWaveGameOver = "VI";
		}
		if(puntuacion.numeroDeOla == 7){
			romanosWaveGameOver = "VII";
		}
		if(puntuacion.numeroDeOla == 8){
			romanosWaveGameOver = "VIII";
		}
		if(puntuacion.numeroDeOla == 9){
			romanosWaveGameOver = "IX";
		}
		if(puntuacion.numeroDeOla == 10){
			romanosWaveGameOver = "X";
		}
		if(puntuacion.numeroDeOla == 11){
			romanosWaveGameOver = "XI";
		}
		if(puntuacion.numeroDeOla == 12){
			romanosWaveGameOver = "XII";
		}
		if(puntuacion.numeroDeOla == 13){
			romanosWaveGameOver = "XIII";
		}
		if(puntuacion.numeroDeOla == 14){
			romanosWaveGameOver = "XIV";
		}
		if(puntuacion.numeroDeOla == 15){
			romanosWaveGameOver = "XV";
		}
		if(puntuacion.numeroDeOla == 16){
			romanosWaveGameOver = "XVI";
		}
		if(puntuacion.numeroDeOla > 16){
			romanosWaveGameOver = "WTF";
		}
		
		
		//Ponemos el estado de la wave a la wave que haya alcanzado el jugadder
		if(numeroDeFase == 1 && puntuacion.numeroDeOla > EstadoJuego.estadoJuego.numeroWaveLabScience ){
			// Only a strictly higher wave replaces the stored best: with a stored best of 5,
			// reaching wave 7 stores 7, while reaching 5 or 4 keeps 5.
			EstadoJuego.estadoJuego.numeroWaveLabScience = puntuacion.numeroDeOla;
		}
		if(numeroDeFase == 2 && puntuacion.numeroDeOla > EstadoJuego.estadoJuego.numeroWaveLabBio){
			EstadoJuego.estadoJuego.numeroWaveLabBio = puntuacion.numeroDeOla;
		}
		if(numeroDeFase == 3 && puntuacion.numeroDeOla > EstadoJuego.estadoJuego.numeroWaveBuilding){
			EstadoJuego.estadoJuego.numeroWaveBuilding = puntuacion.numeroDeOla;
		}
		if(numeroDeFase == 4 && puntuacion.numeroDeOla > EstadoJuego.estadoJuego.numeroWaveUnderground){
			EstadoJuego.estadoJuego.numeroWaveUnderground = puntuacion.numeroDeOla;
		}
		
		
		//Creamos el numero romano de la phase 1
		if(numeroDeFase == 1){
			// The best wave is converted after the update above, so a new record shows the same
			// numeral in both labels. The same table repeats for each phase with its own counter
			// and string.
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 1){
				romanosWaveGameOverTechLab = "I";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 2){
				romanosWaveGameOverTechLab = "II";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 3){
				romanosWaveGameOverTechLab = "III";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 4){
				romanosWaveGameOverTechLab = "IV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 5){
				romanosWaveGameOverTechLab = "V";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 6){
				romanosWaveGameOverTechLab = "VI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 7){
				romanosWaveGameOverTechLab = "VII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 8){
				romanosWaveGameOverTechLab = "VIII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 9){
				romanosWaveGameOverTechLab = "IX";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 10){
				romanosWaveGameOverTechLab = "X";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 11){
				romanosWaveGameOverTechLab = "XI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 12){
				romanosWaveGameOverTechLab = "XII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 13){
				romanosWaveGameOverTechLab = "XIII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 14){
				romanosWaveGameOverTechLab = "XIV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 15){
				romanosWaveGameOverTechLab = "XV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience == 16){
				romanosWaveGameOverTechLab = "XVI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabScience > 16){
				romanosWaveGameOverTechLab = "WTF";
			}
		}
		
		//Creamos el numero romano de la phase 2
		if(numeroDeFase == 2){
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 1){
				romanosWaveGameoverBioLab = "I";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 2){
				romanosWaveGameoverBioLab = "II";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 3){
				romanosWaveGameoverBioLab = "III";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 4){
				romanosWaveGameoverBioLab = "IV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 5){
				romanosWaveGameoverBioLab = "V";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 6){
				romanosWaveGameoverBioLab = "VI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 7){
				romanosWaveGameoverBioLab = "VII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 8){
				romanosWaveGameoverBioLab = "VIII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 9){
				romanosWaveGameoverBioLab = "IX";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 10){
				romanosWaveGameoverBioLab = "X";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 11){
				romanosWaveGameoverBioLab = "XI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 12){
				romanosWaveGameoverBioLab = "XII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 13){
				romanosWaveGameoverBioLab = "XIII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 14){
				romanosWaveGameoverBioLab = "XIV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 15){
				romanosWaveGameoverBioLab = "XV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio == 16){
				romanosWaveGameoverBioLab = "XVI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveLabBio > 16){
				romanosWaveGameoverBioLab = "WTF";
			}
		}
		
		//Creamos el numero romano de la phase 3
		if(numeroDeFase == 3){
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 1){
				romanosWaveGameOverBuilding = "I";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 2){
				romanosWaveGameOverBuilding = "II";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 3){
				romanosWaveGameOverBuilding = "III";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 4){
				romanosWaveGameOverBuilding = "IV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 5){
				romanosWaveGameOverBuilding = "V";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 6){
				romanosWaveGameOverBuilding = "VI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 7){
				romanosWaveGameOverBuilding = "VII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 8){
				romanosWaveGameOverBuilding = "VIII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 9){
				romanosWaveGameOverBuilding = "IX";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 10){
				romanosWaveGameOverBuilding = "X";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 11){
				romanosWaveGameOverBuilding = "XI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 12){
				romanosWaveGameOverBuilding = "XII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 13){
				romanosWaveGameOverBuilding = "XIII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 14){
				romanosWaveGameOverBuilding = "XIV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 15){
				romanosWaveGameOverBuilding = "XV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding == 16){
				romanosWaveGameOverBuilding = "XVI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveBuilding > 16){
				romanosWaveGameOverBuilding = "WTF";
			}
		}
		
		//Creamos el numero romano de la phase 4
		if(numeroDeFase == 4){
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 1){
				romanosWaveGameOverUnderGround = "I";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 2){
				romanosWaveGameOverUnderGround = "II";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 3){
				romanosWaveGameOverUnderGround = "III";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 4){
				romanosWaveGameOverUnderGround = "IV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 5){
				romanosWaveGameOverUnderGround = "V";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 6){
				romanosWaveGameOverUnderGround = "VI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 7){
				romanosWaveGameOverUnderGround = "VII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 8){
				romanosWaveGameOverUnderGround = "VIII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 9){
				romanosWaveGameOverUnderGround = "IX";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 10){
				romanosWaveGameOverUnderGround = "X";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 11){
				romanosWaveGameOverUnderGround = "XI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 12){
				romanosWaveGameOverUnderGround = "XII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 13){
				romanosWaveGameOverUnderGround = "XIII";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 14){
				romanosWaveGameOverUnderGround = "XIV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 15){
				romanosWaveGameOverUnderGround = "XV";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground == 16){
				romanosWaveGameOverUnderGround = "XVI";
			}
			if(EstadoJuego.estadoJuego.numeroWaveUnderground > 16){
				romanosWaveGameOverUnderGround = "WTF";
			}
		}
		
		//Ponemos el numero romano la Wave del jugador que hay alcanzado durante la partida
		ValueWave.text = romanosWaveGameOver;
		
		//Ponemos la wave máxima que ha alcanzado el jugador en la fase
		if(numeroDeFase == 1){
			ValueMax.text = romanosWaveGameOverTechLab;
		}
		if(numeroDeFase == 2){
			ValueMax.text = romanosWaveGameoverBioLab;
		}
		if(numeroDeFase == 3){
			ValueMax.text = romanosWaveGameOverBuilding;
		}
		if(numeroDeFase == 4){
			ValueMax.text = romanosWaveGameOverUnderGround;
		}
		
		//Ponemos el dinero en el game oer
		valueMoney.text = EstadoJuego.estadoJuego.estadoDinero.ToString();
		
		// Saving last makes the stored money and best wave include this run's values.
		EstadoJuego.estadoJuego.Guardar();
		
		
	}
	
	/// <summary>
	/// Needs an AudioSource on the same object; it is started by Start, not by OnEnable, so it
	/// plays once per object start.
	/// </summary>
	public IEnumerator vozGameOver(){
		yield return new WaitForSeconds(1f);
		GetComponent<AudioSource>().Play();
	}
	
	//Creamos el boton para poder volver a reiniciar la partida desde el GameOVer
	void OnGUI(){
		// Each button spans 80% of the width starting 10% in and is 15% of the height tall. They
		// are stacked at 70% and 85% down, so the lower one reaches the bottom edge of the screen.
		GUI.skin = botonRecarga;
		if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.7f,Screen.width*0.8f,Screen.height*0.15f), string.Empty)){
			if(numeroDeFase == 3 || numeroDeFase ==4){
				// The interstitial show is requested before the scene load is started; phases 1
				// and 2 go straight to the load.
				EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
			}
			playAgain();
		}
		if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.85f,Screen.width*0.8f,Screen.height*0.15f), string.Empty)){
			if(numeroDeFase == 3 || numeroDeFase ==4){
				EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
			}
			irMainMenu();
		}
	}
	
	
	/// <summary>
	/// Reloads the current phase's scene; a phase outside 1 to 4 loads nothing and leaves the
	/// game-over screen in place.
	/// </summary>
	void playAgain(){
		if(numeroDeFase == 1){
			Application.LoadLevel("TechLab");
		}
		if(numeroDeFase == 2){
			Application.LoadLevel("BioLab");
		}
		if(numeroDeFase == 3){
			Application.LoadLevel("LightRuin");
		}
		if(numeroDeFase == 4){
			Application.LoadLevel("UnderGround");
		}
	}
	
	void irMainMenu(){
		Application.LoadLevel("MainMenu");
	}
}
