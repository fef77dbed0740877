using UnityEngine;
using System.Collections;

public class GeneradorInocente : MonoBehaviour {

    //por si quieres detenerlo
    private bool finPartida;

    public GameObject inocente;

    //cada cuanto tiempo generará un soldado aleatorio
    public float[] tiempoAparicionInocente;

    //para evitar muertes tempranas
    private bool noInocentesPrincipio = true;

    // Use this for initialization
    void Start () {
        //cada usuario se subscribe a esta llamada mediante la interfaz del usuario, en este caso 
        //es para el final de la partida
        NotificationCenter.DefaultCenter().AddObserver(this, "acabarPartida");
        StartCoroutine(generarInocentesCorrutina());
    }

    private void acabarPartida(Notification notification)
    {
        finPartida = true;
    }
    public IEnumerator generarInocentesCorrutina()
    {
        yield return new WaitForSeconds(5);
        generarInocentes();
        yield return new WaitForSeconds(1);
        noInocentesPrincipio = false;
    }

    void generarInocentes()
    {
        if (!finPartida && !noInocentesPrincipio)
            Instantiate(inocente, transform.position, Quaternion.identity);

        Invoke("generarInocentes", tiempoAparicionInocente[Random.Range(0, 3)]);
    }
}
