/*
 * Drives one floor's gun through a shrinking ammo bar and five aim buttons across the bottom of
 * the screen. Notifications switch the ammo type, reload the gun or mark this floor as the target.
 * Each is matched on numeroDePlanta and applied after a short delay, so the floor-matching
 * notification must arrive within that delay. Firing spawns municion[TipoDeBala] at
 * generadorBalas, decrements the count and shortens the bar. Special types revert to type 0 with
 * pistolaSound 20 seconds after they are applied.
 */
using UnityEngine;
using System.Collections;

public class fachParedBalas : MonoBehaviour {

	private float anchuraBarra;
	
	private float valorRestaBalas;
	
	private float valorRestaCartuchos;
	
	public GUISkin botonesTrasparentes;
	
	public GUIStyle barraBalas;
	
	public Texture2D texturaBalas;
	
	public Texture2D texturaBalasRevolver;
	
	public Texture2D textureCartuchos;
	
	public Texture2D texturaActual;
	
	public Texture2D textureBalasRifle;
	
	public Texture2D textureFranco;
	
	public float yTextura;
	
	private float valorRestaTemporal;
	
	public int TipoDeBala;
	
	public AudioClip pistolaSound;
	public AudioClip revolverSound;
	public AudioClip escopetaSound;
	public AudioClip rifleSound;
	public AudioClip lanzaGranadas;
	public AudioClip francoSound;
	
	public bool cambioArmaAceptadoPlanta;
	
	private bool temporal20Segundos=true;
	
	private bool tiempoEntreBalasBool=true;
	
	private int numeroBalasTemporal;
	
	public int numeroDeBalas=6;

	public int numeroDePlanta;

	public bool permitirRecarga;

	public GameObject generadorBalas;

	public GameObject[] municion;

	private int tipoBalaTemporal;

	public float anguloDisparo;

	// Use this for initialization
	void Start () {
		
		NotificationCenter.DefaultCenter().AddObserver(this,"comprobadorPlanta");
		
		NotificationCenter.DefaultCenter().AddObserver(this,"recargaArma");
		
		NotificationCenter.DefaultCenter().AddObserver(this,"ArmaEspecial");
		
		NotificationCenter.DefaultCenter().AddObserver(this,"ComprobarArmaYPlanta");

		// Bar width and per-shot decrements scale with screen width. Example on a 1000 px screen:
		// the bar is 180 px, six bullets at 30 px empty it exactly, and five shells at 36 px also
		// total 180.
		anchuraBarra=Screen.width*0.18f;

		valorRestaBalas=Screen.width*0.03f;

		valorRestaCartuchos=Screen.width*0.036f;

		valorRestaTemporal=valorRestaBalas;
		
		texturaActual=texturaBalas;
	
	}
	
	
	private void ArmaEspecial(Notification notification){
		
		tipoBalaTemporal=(int)notification.data;
		
		StartCoroutine(ArmaEspecialParcheTiempo());
		
	}
	
	/// <summary>
	/// Runs on every instance that received ArmaEspecial, but only the one whose
	/// cambioArmaAceptadoPlanta was set by a matching ComprobarArmaYPlanta within 0.3 s applies the
	/// new type. Only types 1, 2 and 4 set count, bar, sound and texture here. The flag is cleared
	/// at the end, so the next change needs a new match.
	/// </summary>
	public IEnumerator ArmaEspecialParcheTiempo(){
		
		yield return new WaitForSeconds(0.3f);
		
		if(cambioArmaAceptadoPlanta){
		
		TipoDeBala=tipoBalaTemporal;	
			
		if(TipoDeBala==1){//escopeta
			
			numeroDeBalas=5;
			
			valorRestaTemporal=valorRestaCartuchos;
			
			anchuraBarra = Screen.width*0.18f;
			
			audio.clip=escopetaSound;
			
			texturaActual=textureCartuchos;
			
		}	

		if(TipoDeBala==2){//rifle
			
			numeroDeBalas=6;
			
			valorRestaTemporal=valorRestaBalas;
			
			anchuraBarra=Screen.width*0.18f;
			
			audio.clip=rifleSound;
			
			texturaActual=textureBalasRifle;
			
			
		}
		
		
			
		if(TipoDeBala==4){//lanzagranadas
			
			numeroDeBalas=6;
			
			valorRestaTemporal=valorRestaBalas;
			
			anchuraBarra=Screen.width*0.18f;
			
			audio.clip=lanzaGranadas;
			
			texturaActual=textureBalasRifle;
			
			
		}
		
			StartCoroutine(volverAArmaNormal());
			
			cambioArmaAceptadoPlanta=false;
			
		}
		
		
	}

	
	private void ComprobarArmaYPlanta(Notification notification){
		if(numeroDePlanta==(int)notification.data){
			
			cambioArmaAceptadoPlanta=true;
			
			// If a special type is already active, its pending revert is skipped once. Example: a
			// special arrives at t=0 and another at t=10. At t=20 the first revert sees false,
			// skips and resets the flag; at t=30 the second revert restores type 0.
			if(TipoDeBala>0){
				
				temporal20Segundos=false;
				
			}
			
		}
		
	}

	
	private void recargaArma(Notification notification){
		
		numeroBalasTemporal=(int)notification.data;

		StartCoroutine(recargaConTiempo());

		
		
	}
	
	private void comprobadorPlanta(Notification notification){
		
		if(numeroDePlanta==(int)notification.data){
			
			Debug.Log("LA PLANTA ES: "+numeroDePlanta);
			
			permitirRecarga=true;
			
		}
		
	}

	// Update is called once per frame
	void Update () {
		

		
	}
	
	
	/// <summary>
	/// Started only for types above 0. Type 1 blocks further shots for one second. Type 4 waits 0.1
	/// s and then posts lanzandoBombaMano with the angle of the last shot.
	/// </summary>
	public IEnumerator tiempoEntreBalas(){
		
		if(TipoDeBala==1){
			
		
		
		tiempoEntreBalasBool=false;
		
		yield return new WaitForSeconds(1.0f);
		
		tiempoEntreBalasBool=true;
		
		}
		
		if(TipoDeBala==4){//la granada nueva se registra en su Start
			
			yield return new WaitForSeconds(0.1f);
			
			NotificationCenter.DefaultCenter().PostNotification(this,"lanzandoBombaMano",anguloDisparo);
			
		}
		
	}
	
	public IEnumerator recargaConTiempo(){
		
		yield return new WaitForSeconds(0.3f);
		
		// Only the instance whose floor matched comprobadorPlanta within 0.3 s takes the reload
		// count. permitirRecarga is cleared on every instance, so a later reload needs a new
		// match.
		if(permitirRecarga){
			
			numeroDeBalas=numeroBalasTemporal;

			anchuraBarra=Screen.width*0.18f;
			
		}
		
		permitirRecarga=false;
		
		
	}
	
	public IEnumerator volverAArmaNormal(){
		
		yield return new WaitForSeconds(20);

			// Skipped when a newer special was accepted in the meantime; resetting the flag
			// afterwards lets the next revert run.
			if(temporal20Segundos){
			
			texturaActual=texturaBalas;
			
			valorRestaTemporal=valorRestaBalas;
			
			TipoDeBala=0;
			
			numeroDeBalas=6;
			
			audio.clip=pistolaSound;
			
			anchuraBarra = Screen.width*0.18f;
			
		}
			
			temporal20Segundos=true;
		
			
		
	}
	
	
	private void OnGUI() {
		
		GUI.skin=botonesTrasparentes;
		
		// The group is anchuraBarra wide while the box inside stays full width, so the group clips
		// the texture and only the remaining ammo shows.
		GUI.BeginGroup(new Rect(Screen.width*0.01f,Screen.height*yTextura,anchuraBarra,Screen.height*0.2f));
		
		                                                                            
		GUI.Box(new Rect(0,0,Screen.width*0.18f,Screen.height*0.2f),texturaActual,barraBalas);
			
		
		GUI.EndGroup();
			
		// Five equal buttons sit at 10%, 28%, 46%, 64% and 82% of the width and use angles -100,
		// -50, -30, -20 and -15. Each one posts girarSoldado with its index, 1 to 5, even when no
		// shot is fired.
		if(GUI.Button(new Rect(Screen.width*0.10f,Screen.height*0.80f,Screen.width*0.18f,Screen.height*0.21f),string.Empty)){
	
			if(numeroDeBalas>0 && tiempoEntreBalasBool){
			
				
				
				audio.Play();
				
				
				anguloDisparo=-100;
				
				dispararAngulo();
				
				
				
			}
			
			NotificationCenter.DefaultCenter().PostNotification(this,"girarSoldado",1);
			
			
		}
		
		if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height*0.80f,Screen.width*0.18f,Screen.height*0.21f),string.Empty)){

			if(numeroDeBalas>0 && tiempoEntreBalasBool){
				
				audio.Play();
				
				
				anguloDisparo=-50;
				
				dispararAngulo();
				
				
			}
			
			NotificationCenter.DefaultCenter().PostNotification(this,"girarSoldado",2);
			
		}
		
		if(GUI.Button(new Rect(Screen.width*0.46f,Screen.height*0.80f,Screen.width*0.18f,Screen.height*0.21f),string.Empty)){
			
			if(numeroDeBalas>0 && tiempoEntreBalasBool){
				
				audio.Play();
				
				anguloDisparo=-30;
				
				dispararAngulo();
				
				
			}
			
			NotificationCenter.DefaultCenter().PostNotification(this,"girarSoldado",3);
			
		}
		
		if(GUI.Button(new Rect(Screen.width*0.64f,Screen.height*0.80f,Screen.width*0.18f,Screen.height*0.21f),string.Empty)){

			if(numeroDeBalas>0 && tiempoEntreBalasBool){
				
				audio.Play();
				
				
				anguloDisparo=-20;
				
				dispararAngulo();
				
				
			}
			
			NotificationCenter.DefaultCenter().PostNotification(this,"girarSoldado",4);
			
		}
		
		
		if(GUI.Button(new Rect(Screen.width*0.82f,Screen.height*0.80f,Screen.width*0.18f,Screen.height*0.21f),string.Empty)){
			
			if(numeroDeBalas>0 && tiempoEntreBalasBool){
				
				
				
				audio.Play();
				
				
				anguloDisparo=-15;
				
				dispararAngulo();
				
				
				
			}
			
			NotificationCenter.DefaultCenter().PostNotification(this,"girarSoldado",5);
			
			
			
		}
		
		
		
		
		
		
		
		
		
	}//fin OnGui
	
	
	/// <summary>
	/// The type is the index into municion, so the array needs an entry for each TipoDeBala in use.
	/// The bar shrinks by valorRestaTemporal per shot, which matches the count set when the type
	/// was chosen.
	/// </summary>
	private void dispararAngulo(){
		
		
		
			Instantiate(municion[TipoDeBala],generadorBalas.transform.position,Quaternion.identity);
			
			numeroDeBalas --;
			
			anchuraBarra=anchuraBarra-valorRestaTemporal;
			
			if(TipoDeBala>0){
				
				StartCoroutine(tiempoEntreBalas());
			}
			
		
		
	}
	
	
	}
