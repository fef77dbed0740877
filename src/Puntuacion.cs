/*
 * Keeps the match HUD up to date: money, the current wave and the count of fallen allies.
 * NotificationCenter messages and a running clock drive all three. Money starts from the amount
 * stored in EstadoJuego and grows with each incrementarDinero notification. Update advances the
 * clock, which picks a new wave every 40 seconds and pulses the wave label once per wave from wave
 * 2 onward. The third soldadoAmigoCaido posts acabarPartida. This component also observes that
 * message, which freezes the clock, lowers the music and shows the game-over panel.
 */
using UnityEngine;
using System.Collections;

public class Puntuacion : MonoBehaviour {

	public int dineroActual;
	public int numeroDeOla;
	string romanos;
	public TextMesh dineroText;
	public TextMesh actualText;
	public TextMesh soldierText;
	int numeroSoldadosAmigosCaidos;
	string romanosSoldadosAmigosCaidos;
	public float cronometro;
	/// <summary>
	/// animarOla turns on the pulse in Update, and boolActivador stops a new animarWave from
	/// starting while one is still running.
	/// </summary>
	bool animarOla = false;
	bool boolActivador = true;
	/// <summary>
	/// The resting scale of the wave label; the pulse grows x from 0.1251 to 0.1653 and back.
	/// </summary>
	float x = 0.1251f;
	float y = 0.0504f;
	bool crecerLetraWave = true;
	bool finPartida;
	public GameObject panelGameOver;
	
	// Use this for initialization
	void Start () {
		dineroActual = EstadoJuego.estadoJuego.estadoDinero;
		NotificationCenter.DefaultCenter().AddObserver(this, "incrementarDinero");
		ActualizarTextoDinero ();
		NotificationCenter.DefaultCenter().AddObserver(this, "acabarPartida");
		soldierText.text = string.Empty;
		NotificationCenter.DefaultCenter().AddObserver(this, "soldadoAmigoCaido");
		StartCoroutine(comenzarMusica());
	}
	
	// Update is called once per frame
	void Update () {
		ActualizarCronometro();

		// Only waves 2 to 15 pulse. Together with boolActivador this gives one animarWave per
		// 40-second wave: 2.6 s of pulse plus a 37.5 s wait is 40.1 s.
		if(numeroDeOla == 2|| numeroDeOla == 3|| numeroDeOla == 4|| numeroDeOla == 5|| numeroDeOla == 6|| numeroDeOla == 7|| 
		   numeroDeOla == 8|| numeroDeOla == 9|| numeroDeOla == 10|| numeroDeOla == 11|| numeroDeOla == 12|| numeroDeOla == 13|| 
		   numeroDeOla == 14|| numeroDeOla == 15){
			if(boolActivador){
			boolActivador = false;
			StartCoroutine(animarWave());
			}
		}

		if(animarOla){
			if(crecerLetraWave){
				// Each frame adds 0.0015 to both axes, so growing from 0.1251 to 0.1653 takes
				// about 27 frames. The pulse speed therefore depends on frame rate.
				x+= 0.0015f;
				y+=0.0015f;
				actualText.transform.localScale = new Vector3(x, y, 1.0f);
			
				if(x>=0.1653f){
					crecerLetraWave = false;
				}
			}
			
			// This is checked after the grow branch in the same frame, so the frame that reaches
			// the top also starts shrinking.
			if(!crecerLetraWave){
				x-= 0.0015f;
				y-=0.0015f;
				actualText.transform.localScale = new Vector3(x, y, 1.0f);
				
				if(x<=0.1251f){
					crecerLetraWave = true;
				}
			
			}
		}
	}
	
	void incrementarDinero(Notification notification){
		// The payload must be a boxed int, because any other type throws on this cast.
		int dineroNoti = (int) notification.data;
		dineroActual += dineroNoti;
		ActualizarTextoDinero ();
	}
	
	void ActualizarTextoDinero(){
		dineroText.text = "$" +  dineroActual;
	}
	
	void ActualizarCronometro(){
		// After acabarPartida the clock and the wave label stop changing.
		if(!finPartida){
		cronometro += Time.deltaTime;
		// Each 40-second band of cronometro maps to one wave; for example, 95 s falls in the
		// 80–120 band and gives wave 3, "III". At exactly a boundary such as 40.0 no branch
		// matches, so the previous wave stays for that frame. Past 600 s the label reads "Wave:
		// Die".
		if(cronometro < 40.0f){
			numeroDeOla = 1;
			romanos = "I";
		}
		else if( cronometro > 40.0f && cronometro < 80.0f){
			numeroDeOla = 2;
			romanos = "II";
		}
		else if( cronometro > 80.0f && cronometro < 120.0f){
			numeroDeOla = 3;
			romanos = "III";
		}
		else if( cronometro > 120.0f && cronometro < 160.0f){
			numeroDeOla = 4;
			romanos = "IV";
		}
		else if( cronometro > 160.0f && cronometro < 200.0f){
			numeroDeOla = 5;
			romanos = "V";
		}
		else if( cronometro > 200.0f && cronometro < 240.0f){
			numeroDeOla = 6;
			romanos = "VI";
		}
		else if( cronometro > 240.0f && cronometro < 280.0f){
			numeroDeOla = 7;
			romanos = "VII";
		}
		else if( cronometro > 280.0f && cronometro < 320.0f){
			numeroDeOla = 8;
			romanos = "VIII";
		}
		else if( cronometro > 320.0f && cronometro < 360.0f){
			numeroDeOla = 9;
			romanos = "IX";
		}
		else if( cronometro > 360.0f && cronometro < 400.0f){
			numeroDeOla = 10;
			romanos = "X";
		}
		else if( cronometro > 400.0f && cronometro < 440.0f){
			numeroDeOla = 11;
			romanos = "XI";
		}
		else if( cronometro > 440.0f && cronometro < 480.0f){
			numeroDeOla = 12;
			romanos = "XII";
		}
		else if( cronometro > 480.0f && cronometro < 520.0f){
			numeroDeOla = 13;
			romanos = "XIII";
		}
		else if( cronometro > 520.0f && cronometro < 560.0f){
			numeroDeOla = 14;
			romanos = "XIV";
		}
		else if( cronometro > 560.0f && cronometro < 600.0f){
			numeroDeOla = 15;
			romanos = "XV";
		}
		else if(cronometro > 600.0f){
			numeroDeOla = 16;
			romanos = "Die";
		}

		actualText.text = "Wave: " + romanos;
		}
	}
	
	void acabarPartida(Notification notification){
		finPartida = true;
		// Lowers the music volume rather than stopping it.
		this.GetComponent<AudioSource>().volume = 0.07f;
		panelGameOver.SetActive(true);
	}

	void soldadoAmigoCaido(Notification notification){
		numeroSoldadosAmigosCaidos ++;

		// Each loss adds an X, so the label reads X, XX and XXX after one, two and three losses.
		if(numeroSoldadosAmigosCaidos == 1){
			romanosSoldadosAmigosCaidos = "X";
		}
		if(numeroSoldadosAmigosCaidos == 2){
			romanosSoldadosAmigosCaidos = "XX";
		}
		if(numeroSoldadosAmigosCaidos == 3){
			romanosSoldadosAmigosCaidos = "XXX";
		}

		soldierText.text = romanosSoldadosAmigosCaidos;
		// The third loss ends the match through acabarPartida, which also reaches this component's
		// own handler.
		if(numeroSoldadosAmigosCaidos >= 3){
			NotificationCenter.DefaultCenter().PostNotification(this, "acabarPartida");
		}
	}

	public IEnumerator comenzarMusica(){
		// Music starts 9 seconds after Start.
		yield return new WaitForSeconds(9.0f); 
		this.GetComponent<AudioSource>().Play();
	}

	public IEnumerator animarWave(){
		animarOla = true;
		yield return new WaitForSeconds(2.6f);
		animarOla = false;
		// Restores the resting scale exactly, since the pulse may have stopped partway through
		// growing.
		actualText.transform.localScale = new Vector3(0.1251f, 0.0504f, 1.0f);
		yield return new WaitForSeconds(37.5f);
		boolActivador = true;
	}
}
