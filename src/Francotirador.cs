using UnityEngine;
using System.Collections;

public class Francotirador : MonoBehaviour {

    //tipo de arma
    public LayerMask arma;

    //planta necesaria para activar la devastación
    public int plantaArma;

    private bool crecerArma = true;
    float x = 0.2349f, y = 0.2349f;

    // Use this for initialization
    void Start()
    {
        //nos subscribimos a la notificación del generador de armas
        NotificationCenter.DefaultCenter().AddObserver(this, "asignarPlantaAArma");
        StartCoroutine(desaparecerArma());
    }

    // Update is called once per frame
    void Update()
    {
        if (crecerArma)
        {
            x += 0.004f;
            y += 0.004f;
            gameObject.transform.localScale = new Vector3(x, y, 0.4621f);
            if (x >= 0.29f)
            {
                crecerArma = false;
            }
        }
        if (!crecerArma)
        {
            x -= 0.004f;
            y -= 0.004f;
            gameObject.transform.localScale = new Vector3(x, y, 0.4621f);
            if (x <= 0.23f)
            {
                crecerArma = true;
            }
        }
    }

    //comprobamos que generador de armas está instanciando el arma, para evitar activar avalanchas al
    //no coincidir la planta con el pinchado
    private void asignarPlantaAArma(Notification notification)
    {
        plantaArma = (int)notification.data;
    }
    
    //cuando el arma es cogida
    void OnMouseDown()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "ArmaEspecial", 4);
        NotificationCenter.DefaultCenter().PostNotification(this, "ComprobarArmaYPlanta", plantaArma);
        Destroy(this.gameObject);
    }
    public IEnumerator desaparecerArma()
    {
        yield return new WaitForSeconds(6);
        Destroy(gameObject);
    }
}
