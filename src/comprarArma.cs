/*
 * Runs a shop screen that sells three upgrade lines: weapons, barricade and special. The
 * EstadoJuego.estadoJuego singleton holds the money and the three levels, and
 * actualizaPrecioEImagenes reads them into cached prices, labels and bought-weapon icons. OnGUI
 * draws label-less buttons over the labels. Each purchase method checks the money against its
 * cached price, deducts it, raises the level, refreshes the display and then saves with Guardar. A
 * failed purchase flashes the matching label red for 1.5 seconds. Prices must be refreshed after
 * every level change because the purchase checks read only the cached fields.
 */
using UnityEngine;
using System.Collections;

public class comprarArma : MonoBehaviour {

	public GUISkin
		botonRecarga;

	public TextMesh
		textoYPrecioArmas;

	public int precioArma;

	public TextMesh
		textoYPrecioBarricada;

	public int precioBarricada;

	public TextMesh
		levelBarricade;

	public TextMesh
		textoYPrecioEspecial;

	public int precioEspecial;

	public TextMesh
		levelEspecial;

	public TextMesh
		actualMoney;

	public int dineroActual;

	public GameObject compradoRevolver;

	public GameObject compradaEscopeta;

	public GameObject compradoFusil;

	public GameObject compradoFranco;

	// Use this for initialization
	void Start () {
		
		// These texts are placeholders; actualizaPrecioEImagenes, called right after, overwrites
		// every label whose stored level matches one of its cases.
		textoYPrecioArmas.text= "BUY WEAPONS:30$";
		textoYPrecioBarricada.text="UPGRADE BARRICADE:30$";
		textoYPrecioEspecial.text="UPGRADE SPECIAL: 30S";
		actualizaPrecioEImagenes();
	}
	
	/// <summary>
	/// Maps each stored level to a price and label through independent equality checks, so at most
	/// one block per line matches. Weapon levels run from -1 to 3, barricade from 0 to 5 and
	/// special from 0 to 4. Each weapon block re-enables every icon bought so far, since no block
	/// turns icons off. Example: mejoraEstadoArmas 1 activates compradoRevolver and
	/// compradaEscopeta and sets the price to 270.
	/// </summary>
	private void actualizaPrecioEImagenes(){
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmas==-1){
			
			precioArma=30;
			textoYPrecioArmas.text= "BUY WEAPON:30$";
			
		}
		
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmas==0){
			
			compradoRevolver.SetActive(true);
			
			precioArma=75;
			
			textoYPrecioArmas.text= "BUY WEAPON:75$";
			
		}	
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmas==1){
			
			compradoRevolver.SetActive(true);
			
			compradaEscopeta.SetActive(true);
			
			precioArma=270;
			
			textoYPrecioArmas.text= "BUY WEAPONS:270$";
			
		}	
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmas==2){
			
			compradoRevolver.SetActive(true);
			
			compradaEscopeta.SetActive(true);
			
			compradoFusil.SetActive(true);
			
			precioArma=750;
			
			textoYPrecioArmas.text= "BUY WEAPONS:750$";
			
		}	
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmas==3){
			
			compradoRevolver.SetActive(true);
			
			compradaEscopeta.SetActive(true);
			
			compradoFusil.SetActive(true);
			
			compradoFranco.SetActive(true);
			
			// At the last level the price becomes 50000000, so another purchase needs at least
			// that much money, and the label switches to a completion message.
			precioArma=50000000;
			
			textoYPrecioArmas.text= "ARSENAL COMPLETE";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril==0){
			
			precioBarricada=30;
			
			textoYPrecioBarricada.text="UPGRADE BARRICADE:30$";
			
			levelBarricade.text="Level: I";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril==1){
			
			precioBarricada=75;
			
			textoYPrecioBarricada.text="UPGRADE BARRICADE:75$";
			
			levelBarricade.text="Level: II";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril==2){
			
			precioBarricada=150;
			
			textoYPrecioBarricada.text="UPGRADE BARRICADE:150$";
			
			levelBarricade.text="Level: III";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril==3){
			
			precioBarricada=300;
			
			textoYPrecioBarricada.text="UPGRADE BARRICADE:300$";
			
			levelBarricade.text="Level: IV";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril==4){
			
			precioBarricada=500;
			
			textoYPrecioBarricada.text="UPGRADE BARRICADE:500$";
			
			levelBarricade.text="Level: V";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoBarril==5){
			
			precioBarricada=500000000;
			
			textoYPrecioBarricada.text="BARRICADE COMPLETE";
			
			levelBarricade.text="Level: VI";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial==0){
			
			precioEspecial=30;
			
			textoYPrecioEspecial.text="UPGRADE Special:30$";
			
			levelEspecial.text="Level: I";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial==1){
			
			precioEspecial=75;
			
			textoYPrecioEspecial.text="UPGRADE Special:75$";
			
			levelEspecial.text="Level: II";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial==2){
			
			precioEspecial=150;
			
			textoYPrecioEspecial.text="UPGRADE Special:150$";
			
			levelEspecial.text="Level: III";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial==3){
			
			precioEspecial=500;
			
			textoYPrecioEspecial.text="UPGRADE Special:500$";
			
			levelEspecial.text="Level: IV";
			
		}
		
		if(EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial==4){
			
			precioEspecial=500000000;
			
			textoYPrecioEspecial.text="Special Complete";
			
			levelEspecial.text="Level: V";
			
		}
		
		// dineroActual only feeds the TOTAL label; the purchase checks read
		// estadoJuego.estadoDinero directly.
		dineroActual=EstadoJuego.estadoJuego.estadoDinero;
		
		actualMoney.text="TOTAL: "+dineroActual;
		
	}
	
	private void OnGUI() {
		
		GUI.skin=botonRecarga;
		
		// The buttons have empty labels and use the botonRecarga skin, so the visible text comes
		// from the TextMesh objects behind them. Rectangles are fractions of the screen; for
		// example, the top button spans 1% to 99% of the width and 1% to 26% of the height.
		if(GUI.Button(new Rect(Screen.width*0.01f,Screen.height*0.01f,Screen.width*0.98f,Screen.height*0.25f),string.Empty)){
			
			intentarComprarArma();
			
		}
		
		if(GUI.Button(new Rect(Screen.width*0.01f,Screen.height*0.27f,Screen.width*0.98f,Screen.height*0.24f),string.Empty)){
			
			intentarMejorarBarricada();
			
		}
		
		if(GUI.Button(new Rect(Screen.width*0.01f,Screen.height*0.52f,Screen.width*0.98f,Screen.height*0.23f),string.Empty)){
			
			intentarMejorarEspecial();
			
		}
		
		if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.75f,Screen.width*0.5f,Screen.height*0.13f),string.Empty)){
			
			// Purchases are already saved on each click, so leaving for the ModeGame scene writes
			// nothing more.
			Application.LoadLevel("ModeGame");
			
		}
		
		
		
		
		
	}//fin OnGUI
	
	
	private void intentarComprarArma(){
		
		// The two comparisons together mean money >= price. Example: 80 money against price 75
		// leaves 5, raises the level from 0 to 1, and the refresh below sets the next price to
		// 270.
		if(EstadoJuego.estadoJuego.estadoDinero>precioArma || EstadoJuego.estadoJuego.estadoDinero==precioArma){
			
			EstadoJuego.estadoJuego.estadoDinero -=precioArma;
			
			EstadoJuego.estadoJuego.mejoraEstadoArmas++;
			
			audio.Play();
			
			// Refreshing here updates precioArma for the next click; without it the old price
			// would be charged again.
			actualizaPrecioEImagenes();
			
			EstadoJuego.estadoJuego.Guardar();
			
		}else{
			
			StartCoroutine(compraArmaFallida());
			
		}
		
	}

	private void intentarMejorarBarricada(){
		
		if(EstadoJuego.estadoJuego.estadoDinero>precioBarricada || EstadoJuego.estadoJuego.estadoDinero==precioBarricada){
			
			EstadoJuego.estadoJuego.estadoDinero -=precioBarricada;
			
			EstadoJuego.estadoJuego.mejoraEstadoBarril++;
			
			audio.Play();
			
			actualizaPrecioEImagenes();
			
			EstadoJuego.estadoJuego.Guardar();
			
		}else{
			
			StartCoroutine(compraBarricadaFallida());
			
		}
		
	}
	
	private void intentarMejorarEspecial(){
		
		if(EstadoJuego.estadoJuego.estadoDinero>precioEspecial || EstadoJuego.estadoJuego.estadoDinero==precioEspecial){
			
			EstadoJuego.estadoJuego.estadoDinero -=precioEspecial;
			
			EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial++;
			
			audio.Play();
			
			actualizaPrecioEImagenes();
			
			EstadoJuego.estadoJuego.Guardar();
			
		}else{
			
			StartCoroutine(compraEspecialFallida());
			
		}
		
	}
	
	/// <summary>
	/// Turns the label red, waits 1.5 s, then sets it back to black. Repeated failed clicks start
	/// overlapping coroutines, and the earliest one to finish restores black.
	/// </summary>
	public IEnumerator compraArmaFallida(){
		
		textoYPrecioArmas.color=Color.red;
		
		yield return new WaitForSeconds(1.5f);
		
		textoYPrecioArmas.color=Color.black;
		
	}
	
	public IEnumerator compraBarricadaFallida(){
		
		textoYPrecioBarricada.color=Color.red;
		
		yield return new WaitForSeconds(1.5f);
		
		textoYPrecioBarricada.color=Color.black;
		
	}
	
	public IEnumerator compraEspecialFallida(){
		
		textoYPrecioEspecial.color=Color.red;
		
		yield return new WaitForSeconds(1.5f);
		
		textoYPrecioEspecial.color=Color.black;
		
	}

}
