/*
 * Spawns a soldado at this object's position 0.2 seconds after a falloAPK notification whose
 * integer data equals numeroPlanta; notifications for other floors are ignored.
 */
using UnityEngine;
using System.Collections;

public class crearSoldados : MonoBehaviour {

	public int numeroPlanta;
	
	private int numeroPlantaFallo;
	
	public GameObject soldado;

	// Use this for initialization
	void Start () {
		
		NotificationCenter.DefaultCenter().AddObserver(this,"falloAPK");
		
	}
	
	private void falloAPK(Notification notification){
		
		// The notification data must be a boxed int, or this unboxing cast throws.
		numeroPlantaFallo=(int)notification.data;
		
		if(numeroPlanta==numeroPlantaFallo){
			
			StartCoroutine(generarSoldadoPlanta());
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public IEnumerator generarSoldadoPlanta(){
		
		yield return new WaitForSeconds(0.2f);
		
		Instantiate(soldado,transform.position,Quaternion.identity);
		
		Debug.Log("soldado creado en planta "+numeroPlanta);
		
	}
}
