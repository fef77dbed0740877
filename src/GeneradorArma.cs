using UnityEngine;
using System.Collections;

public class GeneradorArma : MonoBehaviour
{
    //mejora de armas
    public int armaMaximaComprada;
    //por si quieres detenerlo
    private bool finPartida;
    //el generador solo genera las armas que coincidan con
    //el color de su planta
    private bool testigoCreadorArma;
    private int numeroTestigo;
    //peta el generador si no usas esta variable y no hay armas en escena
    private bool booleanoTagArma;

    //el instanciado del arma, evita que se creen variadas armas en un solo click
    public GameObject e1;

    //planta del generador de armas
    public int plantaArmaGenerador;

    //los prefabs de las armas que generará
    public GameObject[] objArma;

    //cada cuanto tiempo generará un arma (aprox cada 15-20 segs)
    public float[] tiempoAparicionArma;
    private bool evitarVariasCreacionesArmas;
    //generador que sirve para todas las armas
    public bool comodinGenerador;
    private bool noGenerarSiNoUpgrade = true;

    // Use this for initialization
    void Start()
    {

        //cada usuario se subscribe a esta llamada mediante la interfaz del usuario, en este caso 
        //es para el final de la partida
        NotificationCenter.DefaultCenter().AddObserver(this, "acabarPartida");
        StartCoroutine(generarArmasOk());
        //para saber qué arma poder generar
        armaMaximaComprada = EstadoJuego.estadoJuego.mejoraEstadoArmas;

        if (EstadoJuego.estadoJuego.mejoraEstadoArmas > -1)
            noGenerarSiNoUpgrade = false;
    }

    public IEnumerator generarArmasOk()
    {
        yield return new WaitForSeconds(10f);
        generarArmas();
    }
    private void acabarPartida(Notification notification)
    {
        finPartida = true;
    }
    void Update()
    {
        GameObject arma;
        arma = GameObject.FindGameObjectWithTag("arma");

        if (arma != null)
        {
            booleanoTagArma = true;
        }
        else
        {
            booleanoTagArma = false;
        }
    }
    public IEnumerator tiempoControlArmas()
    {
        yield return new WaitForSeconds(0.5f);
        evitarVariasCreacionesArmas = true;
    }
    //generamos las armas cada ciertos tiempos
    void generarArmas()
    {
        if (!finPartida)
        {
            Invoke("generarArmas", tiempoAparicionArma[Random.Range(0, tiempoAparicionArma.Length)]);
            StartCoroutine(tiempoControlArmas());
            numeroTestigo = Random.Range(0, 4);
            //coincidencia de plantas
            if (plantaArmaGenerador == numeroTestigo || comodinGenerador)
            {
                testigoCreadorArma = true;
            }
            else
                testigoCreadorArma = false;

            if (evitarVariasCreacionesArmas && (!booleanoTagArma) && (testigoCreadorArma) && !noGenerarSiNoUpgrade)
            {
                //instanciamos el arma con las mejoras
                Instantiate(objArma[Random.Range(0, armaMaximaComprada + 1)], transform.position, Quaternion.identity);
                //mandamos la planta de esta arma a "notification center" para comprobar que
                //el spawn y la planta del arma son las mismas y poder accionarlas (el francotirador con la vaca, el fusil con la oveja, 
                //el camion con el pollo y el lanzacohetes con el cerdo).
                StartCoroutine(mandarInfoPlantaArma());
            }
        }
    }
    public IEnumerator mandarInfoPlantaArma()
    {
        yield return new WaitForSeconds(0.5f);
        NotificationCenter.DefaultCenter().PostNotification(this, "asignarPlantaAArma", plantaArmaGenerador);
    }
}
