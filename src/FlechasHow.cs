/*
 * Pulses the scale of an object named "ArrowRed" between about 0.6 and 0.85, stepping x and y by
 * 0.015 each frame; objects with other names are left alone.
 */
using UnityEngine;

public class FlechasHow : MonoBehaviour {

    float z, x = 0.6f, y = 0.6f;

    private bool rotarDerecha = true;
    private bool crecerFlechas = true;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (this.gameObject.transform.name == "ArrowRed")
        {
            if (crecerFlechas)
            {
                x += 0.015f;
                y += 0.015f;
                gameObject.transform.localScale = new Vector3(x, y, 1);
                if (x >= 0.85f)
                {
                    crecerFlechas = false;
                }
            }
            // This is not an else: on the frame the grow branch clears the flag, this branch also
            // runs and shrinks at once.
            if (!crecerFlechas)
            {
                x -= 0.015f;
                y -= 0.015f;
                gameObject.transform.localScale = new Vector3(x, y, 1);
                if (x <= 0.5999f)
                {
                    crecerFlechas = true;
                }
            }
        }
    }
}
