/*
 * Resets the stored game state on start. It clears money and wave counters, sets weapons to -1
 * (the level comprarArma prices at 30) and upgrades to 0, then saves with Guardar.
 */
using UnityEngine;

public class reseteoEstadoJuego : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		EstadoJuego.estadoJuego.estadoDinero=0;
		
		EstadoJuego.estadoJuego.mejoraEstadoArmas=-1;
		
		EstadoJuego.estadoJuego.mejoraEstadoBarril=0;
		
		EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial=0;
		
		EstadoJuego.estadoJuego.numeroWaveLabScience=0;
		
		EstadoJuego.estadoJuego.numeroWaveLabBio=0;
		
		EstadoJuego.estadoJuego.numeroWaveBuilding=0;
		
		EstadoJuego.estadoJuego.numeroWaveUnderground=0;
		
		
		EstadoJuego.estadoJuego.Guardar();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
