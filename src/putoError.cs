using UnityEngine;
using System.Collections;

public class putoError : MonoBehaviour {


	public int plantaFallo;

	// Use this for initialization
	void Start () {
		
		StartCoroutine(comprobarAPK());
		
	}
	
	public IEnumerator comprobarAPK(){
		
		yield return new WaitForSeconds(0.1f);
		
		if(transform.rotation.y!=0){
			
			NotificationCenter.DefaultCenter().PostNotification(this,"falloAPK",plantaFallo);
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
