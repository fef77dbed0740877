using UnityEngine;
using System.Collections;

public class ExplicacionFugaz : MonoBehaviour {

    //dedos y textos
    public GameObject dedo1;
    public GameObject dedo2;
    public GameObject texto1;
    public GameObject texto2;
    public GameObject texto3;
    public GameObject texto4;

    float x=1f, y=1f, z;

    private bool crecerDedos = true;

    // Use this for initialization
    void Start()
    {
        //si las explicaciones de las waves falsas no aparecen 2 veces cuando cambias de mapa
        if(EstadoJuego.estadoJuego.numeroWaveLabScience>2)
            Destroy(this.gameObject);

        //movimiento de los dedos cuando aparecen
        dedo1.rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 3.5f);


        StartCoroutine(destruirExplicacionFugaz());
    }

    // Update is called once per frame
    void Update()
    {
        //cambiar la escala de los dedos dinámicos (zoom in y zoom out)
        if (crecerDedos)
        {
            x += 0.018f;
            y += 0.018f;
            dedo1.transform.localScale = new Vector3(x, y, 1);
            dedo2.transform.localScale = new Vector3(x, y, 1);
            if (x >= 1.2f)
            {
                crecerDedos = false;
            }
        }
        if (!crecerDedos)
        {
            x -= 0.018f;
            y -= 0.018f;
            dedo1.transform.localScale = new Vector3(x, y, 1);
            dedo2.transform.localScale = new Vector3(x, y, 1);
            if (x <= 1)
            {
                crecerDedos = true;
            }
        }
    }

    public IEnumerator destruirExplicacionFugaz()
    {
        yield return new WaitForSeconds(2);
        dedo1.rigidbody2D.velocity = new Vector2(2f, rigidbody2D.velocity.y);
        rigidbody2D.velocity = new Vector2(3.5f, rigidbody2D.velocity.y);
        yield return new WaitForSeconds(1);
        rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);
        dedo2.rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 3.3f);
        yield return new WaitForSeconds(2.1f);
        dedo2.rigidbody2D.velocity = new Vector2(-3f, rigidbody2D.velocity.y);
        texto2.rigidbody2D.velocity = new Vector2(-3f, rigidbody2D.velocity.y);
        texto4.rigidbody2D.velocity = new Vector2(-3f, rigidbody2D.velocity.y);
        yield return new WaitForSeconds(1.2f);
        Destroy(this.gameObject);
    }
}
