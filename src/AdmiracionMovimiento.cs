/*
 * Pulses the object by growing and shrinking its x and y scale by 0.007 per frame between about
 * 0.2 and 0.3.
 */
using UnityEngine;

public class AdmiracionMovimiento : MonoBehaviour {

	
	
	float x = 0.25f;
	float y = 0.25f;
	bool crecerAdmiracion = true;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(crecerAdmiracion){
			x += 0.007f;
			y += 0.007f;
			
			gameObject.transform.localScale = new Vector3(x, y, 1);
			
			if(x >= 0.3f){
				crecerAdmiracion = false;
			}
		}
		
		// This is not an else, so the frame that ends growth also shrinks once.
		if(!crecerAdmiracion){
			x -= 0.007f;
			y -= 0.007f;
			
			gameObject.transform.localScale = new Vector3(x, y, 1);
			
			if(x <= 0.2f){
				crecerAdmiracion = true;
			}
		}
	}
}
