using UnityEngine;

public class LamparaFuego : MonoBehaviour {
    
    //minima y máxima intensidad de luz
    public float minIntensity = 0.1f, maxIntensity = 1f;
    //numero aleatorio para que no se repitan efectos a la hora de generar el movimiento
    private float random;

    // Use this for initialization
    void Start()
    {
        //numero aleatorio
        random = Random.Range(0f, 65535f);
    }

    // Update is called once per frame
    void Update()
    {
        //intensidad PerlinNoise
        float intensity = Mathf.PerlinNoise(random, Time.time);
        //asignacion de la intensidad de la luz entre la minima y la máxima
        light.intensity = Mathf.Lerp(minIntensity, maxIntensity, intensity);
    }
}
