using UnityEngine;
using System.Collections;

public class Lampara : MonoBehaviour {
    
    public Light luz;
    public AudioClip parpadeoLampara;

    private float z = 90;
    private bool rotarDerecha, rotarIzquierda = true;

    private float controlVelocidadLampara;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //cada cierto frame le añadimos velocidad a la lampara
        if ((z > 50 && z < 60) || (z > 120 && z < 130))
        {
            controlVelocidadLampara = 0.3f;
        }
        else if ((z > 60 && z < 70) || (z > 110 && z < 120))
        {
            controlVelocidadLampara = 0.4f;
        }
        else if ((z > 70 && z < 80) || (z > 100 && z < 110))
        {
            controlVelocidadLampara = 0.55f;
        }
        else if (z > 80 && z < 100)
        {
            controlVelocidadLampara = 0.65f;
        }

        //rotamos de derecha a izquierda y viceversa, y comprobamos en que extremo estamos
        if (rotarDerecha)
        {
            z = z+controlVelocidadLampara;
            gameObject.transform.rotation = Quaternion.Euler(z, 90, 0);
            if (z > 130)
            {
                StartCoroutine(lamparaSuspendidaDerecha());
            }
        }
        if (rotarIzquierda)
        {
            z = z-controlVelocidadLampara;
            gameObject.transform.rotation = Quaternion.Euler(z, 90, 0);
            if (z < 50)
            {
                StartCoroutine(lamparaSuspendidaIzquierda());
            }
        }
    }

    //rotamos a la izquierda,cambiamos de booleanos, llamamos a la
    //corutina de chispazo y esperamos la inercia del Time.deltaTime
    public IEnumerator lamparaSuspendidaIzquierda()
    { 
        gameObject.transform.rotation = Quaternion.Euler(50, 90, 0);
        rotarIzquierda = false;
        yield return new WaitForSeconds(.15f);
        rotarDerecha = true;
        chispazoLuz();
    }

    //rotamos a la derecha,cambiamos de booleanos, llamamos a la
    //corutina de chispazo y esperamos la inercia del Time.deltaTime
    public IEnumerator lamparaSuspendidaDerecha()
    {
        gameObject.transform.rotation = Quaternion.Euler(130, 90, 0);
        rotarDerecha = false;
        yield return new WaitForSeconds(.15f);
        rotarIzquierda = true;
        chispazoLuz();
    }

    //a veces la lampara hace una especie de parpadeo chispeante
    private void chispazoLuz()
    {
        int chispaRandom;

        chispaRandom = Random.Range(0, 7);
        if (chispaRandom == 5)
        {
            //chispazo de sonido
            audio.Play();
            //comenzar corutina de intensidad de luz
            StartCoroutine(corrutinaParpadeo());
        }
    }
    //corrutina que hace parpadear la luz
    public IEnumerator corrutinaParpadeo()
    {
        gameObject.light.intensity = 0;
        yield return new WaitForSeconds(0.2f);
        gameObject.light.intensity = 5.36f;
        yield return new WaitForSeconds(0.2f);
        gameObject.light.intensity = 0;
        yield return new WaitForSeconds(0.2f);
        gameObject.light.intensity = 5.36f;
        yield return new WaitForSeconds(0.2f);
        gameObject.light.intensity = 0;
        yield return new WaitForSeconds(0.2f);
        gameObject.light.intensity = 5.36f;
    }
}
