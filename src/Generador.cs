using UnityEngine;
using System.Collections;

public class Generador: MonoBehaviour
{

    //cantidad de enemigos al comenzar el juego
    private int extremoArrayEnemigos;
    private int extremoArrayTiempo;
    //delay y wave instanciados en esta variable global
    public Puntuacion sincronizadorOla;
    private bool finPartida;

    public GameObject[] objZombie;
    //aqui se colocan los delays entre aparición de zombies por cada wave
    public float[] tiempoAparicionZombie;

    // Use this for initialization
    void Start()
    {
        //cada usuario se subscribe a esta llamada mediante la interfaz del usuario, en este caso 
        //es para el final de la partida
        NotificationCenter.DefaultCenter().AddObserver(this, "acabarPartida");
        StartCoroutine(generarEnemigosOk());
    }

    // Update is called once per frame
    void Update()
    {
        //increase array when you pass from wave to wave
        if (sincronizadorOla.numeroDeOla == 1)
        {
            extremoArrayEnemigos = 8;
            extremoArrayTiempo = 4;
        }

        if (sincronizadorOla.numeroDeOla == 2)
        {
            extremoArrayEnemigos = 9;
            extremoArrayTiempo = 5;
        }
        if (sincronizadorOla.numeroDeOla == 3)
        {
            extremoArrayEnemigos = 10;
            extremoArrayTiempo = 6;
        }
        if (sincronizadorOla.numeroDeOla == 4)
        {
            extremoArrayEnemigos = 11;
            extremoArrayTiempo = 7;
        }
        if (sincronizadorOla.numeroDeOla == 5)
        {
            extremoArrayEnemigos = 12;
            extremoArrayTiempo = 8;
        }
        if (sincronizadorOla.numeroDeOla == 6)
        {
            extremoArrayEnemigos = 13;
            extremoArrayTiempo = 9;
        }
        if (sincronizadorOla.numeroDeOla == 7)
        {
            extremoArrayEnemigos = 13;
            extremoArrayTiempo = 10;
        }
        if (sincronizadorOla.numeroDeOla == 8)
        {
            extremoArrayEnemigos = 13;
            extremoArrayTiempo = 11;
        }
        if (sincronizadorOla.numeroDeOla == 9)
        {
            extremoArrayEnemigos = 13;
            extremoArrayTiempo = 12;
        }
        if (sincronizadorOla.numeroDeOla == 10)
        {
            extremoArrayEnemigos = 13;
            extremoArrayTiempo = 13;
        }
        if (sincronizadorOla.numeroDeOla == 11)
        {
            extremoArrayEnemigos = 13;
            extremoArrayTiempo = 14;
        }
        if (sincronizadorOla.numeroDeOla == 12)
        {
            extremoArrayEnemigos = 13;
            extremoArrayTiempo = 15;
        }
        if (sincronizadorOla.numeroDeOla == 13)
        {
            extremoArrayEnemigos = 13;
            extremoArrayTiempo = 16;
        }
        if (sincronizadorOla.numeroDeOla > 13)
        {
            extremoArrayEnemigos = 13;
            extremoArrayTiempo = 17;
        }
    }
    public IEnumerator generarEnemigosOk()
    {
        yield return new WaitForSeconds(5);
        Generar();
    }
    private void acabarPartida(Notification notification)
    {
        finPartida = true;
    }
    void Generar()
    {
        if (!finPartida)
        {
            Instantiate(objZombie[Random.Range(0, extremoArrayEnemigos)], transform.position, Quaternion.identity);
            Invoke("Generar", tiempoAparicionZombie[Random.Range(0, extremoArrayTiempo)]);
        }
    }
}
