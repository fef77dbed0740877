/*
 * Handles one floor's wall gun, which fires when this object's collider is clicked, and draws its
 * ammo bar near the top-left of the screen. It uses the same reload, type-change and
 * floor-matching notifications as fachParedBalas, and each is applied after a delay only on the
 * instance whose numeroDePlanta matched. When ammo reaches zero, the alert icon for floors 0 to 3
 * is shown, and metodoQuitarAdmiracion hides it once ammo is restored. acabarPartida hides the bar
 * and stops special types from reverting.
 */
using UnityEngine;
using System.Collections;

public class paredDisparo : MonoBehaviour {
	
	public GameObject admiracionAlerta0,admiracionAlerta1,admiracionAlerta2,admiracionAlerta3;
	
	private float anchuraBarra;
	
	private float valorRestaBalas;
	
	private float valorRestaCartuchos;
	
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
	public AudioClip francoSound;

	public bool cambioArmaAceptadoPlanta;

	private bool temporal20Segundos=true;

	private bool tiempoEntreBalasBool=true;

	private int numeroBalasTemporal;

	private bool noVolverANormalGameOver;

	public int numeroDeBalas=6;

	public int numeroDePlanta;

	public bool permitirRecarga;

	public GameObject generadorBalas;

	public GameObject[] municion;

	private int tipoBalaTemporal;

	// Use this for initialization
	void Start () {

		NotificationCenter.DefaultCenter().AddObserver(this,"comprobadorPlanta");

		NotificationCenter.DefaultCenter().AddObserver(this,"recargaArma");

		NotificationCenter.DefaultCenter().AddObserver(this,"ArmaEspecial");

		NotificationCenter.DefaultCenter().AddObserver(this,"ComprobarArmaYPlanta");

		NotificationCenter.DefaultCenter().AddObserver(this,"acabarPartida");

		anchuraBarra=Screen.width*0.18f;

		valorRestaBalas=Screen.width*0.03f;

		valorRestaCartuchos=Screen.width*0.036f;

		valorRestaTemporal=valorRestaBalas;
		
		texturaActual=texturaBalas;

	}

	/// <summary>
	/// Nulling the texture leaves the box empty, and noVolverANormalGameOver keeps
	/// volverAArmaNormal from restoring a texture.
	/// </summary>
	private void acabarPartida(Notification notification){
		
		texturaActual=null;
		
		noVolverANormalGameOver=true;
		
	}

	private void ArmaEspecial(Notification notification){
		
		tipoBalaTemporal=(int)notification.data;
		
		StartCoroutine(ArmaEspecialParcheTiempo());

	}


		/// <summary>
		/// Each of types 1 to 4 sets count, per-shot decrement, sound and texture; type 2 is the
		/// only setup with five rounds and the larger cartridge decrement. The alert is hidden
		/// after the switch only when the new count is above zero.
		/// </summary>
		public IEnumerator ArmaEspecialParcheTiempo(){
		
		yield return new WaitForSeconds(0.3f);
		
		if(cambioArmaAceptadoPlanta){

				TipoDeBala=tipoBalaTemporal;

		//revolver
		if(TipoDeBala==1){

			numeroDeBalas=6;
			
			valorRestaTemporal=valorRestaBalas;
			
			anchuraBarra = Screen.width*0.18f;
			
			audio.clip=revolverSound;

			texturaActual=texturaBalasRevolver;

		}

		//escopeta
		if(TipoDeBala==2){

			numeroDeBalas=5;

			valorRestaTemporal=valorRestaCartuchos;
			
			anchuraBarra = Screen.width*0.18f;
			
			audio.clip=escopetaSound;
			
			texturaActual=textureCartuchos;
			
		}		

		//rifle
		if(TipoDeBala==3){
			
			numeroDeBalas=6;
			
			valorRestaTemporal=valorRestaBalas;
			
			anchuraBarra=Screen.width*0.18f;
			
			audio.clip=rifleSound;
			
			texturaActual=textureBalasRifle;
			
			
		}
		
		//franco
		if(TipoDeBala==4){
			
			numeroDeBalas=6;
			
			valorRestaTemporal=valorRestaBalas;
			
			anchuraBarra=Screen.width*0.18f;
			
			audio.clip=francoSound;
			
			texturaActual=textureFranco;
			
			
		}

			
			StartCoroutine(volverAArmaNormal());

			cambioArmaAceptadoPlanta=false;

			metodoQuitarAdmiracion();

		}


	}

	private void ComprobarArmaYPlanta(Notification notification){
		if(numeroDePlanta==(int)notification.data){

			cambioArmaAceptadoPlanta=true;

			if(TipoDeBala>0){
				
				temporal20Segundos=false;
								
			}

		}

	}
	
	/// <summary>
	/// The fire check and the empty check are separate, so clicking with zero ammo still shows this
	/// floor's alert. Floors above 3 get no alert.
	/// </summary>
	private void OnMouseDown(){

		if(numeroDeBalas>0 && tiempoEntreBalasBool){

			audio.Play();

			Instantiate(municion[TipoDeBala],generadorBalas.transform.position,Quaternion.identity);

			numeroDeBalas --;

			anchuraBarra=anchuraBarra-valorRestaTemporal;

			if(TipoDeBala>0){

				StartCoroutine(tiempoEntreBalas());
			}

		}

		if(numeroDeBalas==0 && numeroDePlanta==0){

			admiracionAlerta0.SetActive(true);

		}

		if(numeroDeBalas==0 && numeroDePlanta==1){
			
			admiracionAlerta1.SetActive(true);
			
		}

		if(numeroDeBalas==0 && numeroDePlanta==2){
			
			admiracionAlerta2.SetActive(true);
			
		}

		if(numeroDeBalas==0 && numeroDePlanta==3){
			
			admiracionAlerta3.SetActive(true);
			
		}

	}

	private void recargaArma(Notification notification){

		numeroBalasTemporal=(int)notification.data;
		StartCoroutine(recargaConTiempo());
	
		
	}

	private void comprobadorPlanta(Notification notification){

		if(numeroDePlanta==(int)notification.data){
			// Firing stays blocked from the floor match until recargaConTiempo finishes one second
			// later, so no shot can spend ammo during the reload.
			tiempoEntreBalasBool=false;

			permitirRecarga=true;

		}

	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Types 2 and 4 post animacionEntreDisparos with this floor and block firing for one second;
	/// types 1 and 3 fire with no pause.
	/// </summary>
	public IEnumerator tiempoEntreBalas(){

		if(TipoDeBala==2 || TipoDeBala==4){

			NotificationCenter.DefaultCenter().PostNotification(this,"animacionEntreDisparos",numeroDePlanta);

			tiempoEntreBalasBool=false;

			yield return new WaitForSeconds(1.0f);

			tiempoEntreBalasBool=true;

		}

	}

	/// <summary>
	/// Every instance that received recargaArma runs this. Only the matched one takes the new
	/// count, but all of them clear the fire block and re-check their alert.
	/// </summary>
	public IEnumerator recargaConTiempo(){

		yield return new WaitForSeconds(1.0f);

		if(permitirRecarga){

			numeroDeBalas=numeroBalasTemporal;

			anchuraBarra=Screen.width*0.18f;

		}

		permitirRecarga=false;

		tiempoEntreBalasBool=true;

		metodoQuitarAdmiracion();

	}

	public IEnumerator volverAArmaNormal(){

		yield return new WaitForSeconds(20);
		
		// Reverts to type 0 with six rounds unless a newer special was accepted or the game has
		// ended; temporal20Segundos is reset either way.
		if(temporal20Segundos && !noVolverANormalGameOver){
			
			texturaActual=texturaBalas;
			
			valorRestaTemporal=valorRestaBalas;
			
			TipoDeBala=0;
			
			numeroDeBalas=6;
			
			audio.clip=pistolaSound;
			
			anchuraBarra = Screen.width*0.18f;
			
			metodoQuitarAdmiracion();
			
		}
		
		temporal20Segundos=true;
		
		
		
	}

void OnGUI(){

		GUI.BeginGroup(new Rect(Screen.width*0.02f,Screen.height*yTextura,anchuraBarra,Screen.height*0.2f));

				                                                                            
				GUI.Box(new Rect(0,0,Screen.width*0.18f,Screen.height*0.2f),texturaActual,barraBalas);


				GUI.EndGroup();

		
		}//fin OnGui

/// <summary>
/// Each check requires ammo above zero, so an empty floor keeps its alert, and only the icon for
/// this floor's number is touched.
/// </summary>
private void metodoQuitarAdmiracion(){

	if(numeroDePlanta==0 && numeroDeBalas>0){
		
		admiracionAlerta0.SetActive(false);
		
	}
	
	if(numeroDePlanta==1 && numeroDeBalas>0){
		
		admiracionAlerta1.SetActive(false);
		
	}
	
	if(numeroDePlanta==2 && numeroDeBalas>0){
		
		admiracionAlerta2.SetActive(false);
		
	}
	
	if(numeroDePlanta==3 && numeroDeBalas>0){
		
		admiracionAlerta3.SetActive(false);
		
	}

}

}
