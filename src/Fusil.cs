using UnityEngine;
using System.Collections;

public class Fusil : MonoBehaviour {

    //tipo de arma
    public LayerMask arma;
    //planta del arma para la avalancha del enemigo según si se activó del panel del jugador o de la cueva
    //del enemigo
    public int plantaArma;

    private bool crecerArma = true;
    float x=0.2692f, y=0.2692f;

    // Use this for initialization
    void Start () {
        //nos subscribimos a la notificación del generador de armas
        NotificationCenter.DefaultCenter().AddObserver(this, "asignarPlantaAArma");
        StartCoroutine(desaparecerArma());
	}
    //comprobamos que generador de armas está instanciando el arma, para evitar activar avalanchas al
    //no coincidir la planta con el pinchado
    private void asignarPlantaAArma(Notification notification)
    {
        plantaArma = (int)notification.data;
    }
    void Update()
    {
        if (crecerArma)
        {
            x += 0.004f;
            y += 0.004f;
            gameObject.transform.localScale = new Vector3(x, y, 0.4621f);
            if (x >= 0.3147f)
            {
                crecerArma = false;
            }
        }
        if (!crecerArma)
        {
            x -= 0.004f;
            y -= 0.004f;
            gameObject.transform.localScale = new Vector3(x, y, 0.4621f);
            if (x <= 0.26f)
            {
                crecerArma = true;
            }
        }
    }
    void OnMouseDown()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "ArmaEspecial", 3);
        NotificationCenter.DefaultCenter().PostNotification(this, "ComprobarArmaYPlanta", plantaArma);
        Destroy(this.gameObject);
    }
    public IEnumerator desaparecerArma()
    {
        yield return new WaitForSeconds(6);
        Destroy(gameObject);
    }
}
