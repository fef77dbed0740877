/*
 * An animated soldier on one floor that equips special weapons, sends reloads from an on-screen
 * button and ends the match when an enemy touches it. ComprobarArmaYPlanta stores the floor in
 * plantaTemp and sets aceptoCambioSkin. ArmaEspecial waits 0.2 s, copies the weapon number if the
 * floor matches, and runs volverSkinBasico. That coroutine activates one of four weapon objects
 * 0.15 s later and returns to the basic weapon after 20 s. A falloAPK message naming this floor
 * destroys the soldier.
 */
using UnityEngine;
using System.Collections;

namespace CalnoDex
{
	public class Soldado2D : MonoBehaviour 
	{	
		[HideInInspector]
			public bool reload = false;
		[HideInInspector]
			public bool aim = false;
		
		public GameObject basicWeapon;
		public GameObject firstWeapon;
		public GameObject secondWeapon;
		public GameObject thirdWeapon;
		public GameObject fourthWeapon;
		
		public bool facingRight = true;		// For determining which way the player is currently facing.
		
		private Animator anim; 
		
		[HideInInspector]
			public bool change = true;	
		
		public GUISkin botonRecarga;
		public float xRecarga;
		public float yRecarga;
		public int planta;
		/// <summary>
		/// temporalAsignarSkin is the equipped special weapon, with 0 meaning the basic one.
		/// temporalSegundoAsignarSkin holds an incoming number until temporalParcheSkin checks the
		/// floor.
		/// </summary>
		public int temporalAsignarSkin;
		bool aceptoCambioSkin;
		bool dosVecesMismaPlanta;
		int plantaTemp;
		/// <summary>
		/// Cleared when another pickup lands on this floor while a special weapon is equipped. The
		/// earlier 20-second timer then skips its reset, so the newer weapon keeps its full time.
		/// </summary>
		bool volverAPistolaBasica = true;
		/// <summary>
		/// Blocks repeat reloads for one second after each press.
		/// </summary>
		bool noRecargaSeguido;
		int temporalSegundoAsignarSkin;
		bool finPartida;
		
		// Use this for initialization
		void Awake ()
		{
			anim = GetComponent<Animator>();
		}
		
		
		void Start()
		{
			NotificationCenter.DefaultCenter().AddObserver(this, "falloAPK");
			NotificationCenter.DefaultCenter().AddObserver(this, "ArmaEspecial");
			NotificationCenter.DefaultCenter().AddObserver(this, "ComprobarArmaYPlanta");
			NotificationCenter.DefaultCenter().AddObserver(this, "animacionEntreDisparos");
			anim.SetBool("Change", true);
		}
		
		
		void Update ()
		{	
			// Aim is set true every frame, so the animator always receives the aiming flag.
			aim = true;
			anim.SetBool("Aim", aim);
		}
		
		void ComprobarArmaYPlanta(Notification notification){
			plantaTemp = (int) notification.data;
			if(plantaTemp == planta){
				aceptoCambioSkin = true;
				if(temporalAsignarSkin > 0){
					volverAPistolaBasica = false;
				}
			}
		}
		
		void ArmaEspecial(Notification notification){
			temporalSegundoAsignarSkin = (int) notification.data;
			
			// The 0.2 s delay gives the ComprobarArmaYPlanta posted just after ArmaEspecial time
			// to set plantaTemp before it is compared.
			StartCoroutine(temporalParcheSkin());
		}
		
		public IEnumerator temporalParcheSkin(){
			yield return new WaitForSeconds(0.2f);
			if(plantaTemp == planta){
				temporalAsignarSkin = temporalSegundoAsignarSkin;
				StartCoroutine(volverSkinBasico());
			}
		}


		void animacionEntreDisparos(Notification notification){
			int temporalDispararEntreBalas = (int) notification.data;
			
			// The reload animation plays only when the posted floor matches this soldier's floor.
			if(temporalDispararEntreBalas == planta){
			anim.SetTrigger("Reload");
			}
		}

		public IEnumerator volverSkinBasico(){
			yield return new WaitForSeconds(0.15f);

				// The basic weapon is hidden; each case enables one special weapon object and
				// disables the other three.
				if(aceptoCambioSkin){
					basicWeapon.SetActive(false);
					if(temporalAsignarSkin == 1 && aceptoCambioSkin){
						firstWeapon.SetActive(true);
						secondWeapon.SetActive(false);
						thirdWeapon.SetActive(false);
						fourthWeapon.SetActive(false);
						anim.SetBool("Change", true);	
						ChangeWeapon_Pistol();
					}
					if(temporalAsignarSkin == 2 && aceptoCambioSkin){
						firstWeapon.SetActive(false);
						secondWeapon.SetActive(true);
						thirdWeapon.SetActive(false);
						fourthWeapon.SetActive(false);
						anim.SetTrigger("Change");	
						ChangeWeapon_Rifle();
					}
					if(temporalAsignarSkin == 3 && aceptoCambioSkin){
						firstWeapon.SetActive(false);
						secondWeapon.SetActive(false);
						thirdWeapon.SetActive(true);
						fourthWeapon.SetActive(false);
						anim.SetBool("Change", true);
						ChangeWeapon_Rifle();
					}
					if(temporalAsignarSkin == 4 && aceptoCambioSkin){
						firstWeapon.SetActive(false);
						secondWeapon.SetActive(false);
						thirdWeapon.SetActive(false);
						fourthWeapon.SetActive(true);
						anim.SetBool("Change", true);
						ChangeWeapon_Rifle();
					}
					// Cleared before the wait, so a later pickup must pass the floor check again
					// before it can equip.
					aceptoCambioSkin = false;
					
					//devuelvo al basico
					yield return new WaitForSeconds(20.0f);

					// The reset runs only if no second pickup on this floor cleared
					// volverAPistolaBasica during the wait. The flag is set again afterwards for
					// the next timer.
					if(volverAPistolaBasica){
						basicWeapon.SetActive(true);
						firstWeapon.SetActive(false);
						secondWeapon.SetActive(false);
						thirdWeapon.SetActive(false);
						fourthWeapon.SetActive(false);
						anim.SetBool("Change", true);	
						ChangeWeapon_Pistol();
						temporalAsignarSkin = 0;
					}
					volverAPistolaBasica = true;
				}
		}
		
		void OnGUI(){
			if(!finPartida){

				GUI.skin = botonRecarga;

				// xRecarga and yRecarga place the button as screen fractions, and it is 28% of the
				// width and 18% of the height. A press plays the sound, triggers Reload, and posts
				// recargaArma with 6 and comprobadorPlanta with this floor.
				if(GUI.Button(new Rect(Screen.width * xRecarga, Screen.height * yRecarga , Screen.width * 0.28f, Screen.height * 0.18f), string.Empty)){
					if(!noRecargaSeguido){
						audio.Play();
						anim.SetTrigger("Reload");
						NotificationCenter.DefaultCenter().PostNotification(this, "recargaArma", 6);
						NotificationCenter.DefaultCenter().PostNotification(this, "comprobadorPlanta", planta);
						noRecargaSeguido = true;
						StartCoroutine(noRecargarSeguido());
					}
				}
			}
		}

		public IEnumerator noRecargarSeguido(){
			yield return new WaitForSeconds(1.0f);
			noRecargaSeguido = false;
		}
		
		/// <summary>
		/// acabarPartida is posted on every collision callback while contact lasts, and finPartida
		/// then hides the button.
		/// </summary>
		void OnCollisionStay2D(Collision2D collision){
			if(collision.gameObject.tag == "enemigo"){
				NotificationCenter.DefaultCenter().PostNotification(this, "acabarPartida");
				finPartida = true;
			}
		}
		
		void ChangeWeapon_Pistol(){
		}
		
		void ChangeWeapon_Rifle(){
		}

		/// <summary>
		/// The payload is a floor number, so only the soldier on that floor is removed.
		/// </summary>
		void falloAPK(Notification notification){
			int temporalFalloAPK = (int) notification.data;
			if(temporalFalloAPK == planta){
				Destroy(gameObject);
			}
		}
	}
}
