/*
 * A pickup that pulses in scale and, when clicked, posts "ArmaEspecial" and the stored plantaArma.
 * It destroys itself on click or after six seconds.
 */
using UnityEngine;
using System.Collections;

public class Escopeta : MonoBehaviour {

public LayerMask arma;
private float x = 0.2555f, y = 0.2555f;
public int plantaArma;
private bool crecerArma = true;

void Start () {
NotificationCenter.DefaultCenter().AddObserver(this, "asignarPlantaAArma");
StartCoroutine(desaparecerArma());
}

void Update () {
 // Scale climbs and falls by 0.004 per frame; on the frame the flag flips, both blocks run, so
 // that frame's growth step is undone at once.
 if (crecerArma) {
 x += 0.004f;
 y += 0.004f;
 gameObject.transform.localScale = new Vector3(x, y, 0.4527f);
 if (x >= 0.3344f) {
  crecerArma = false;
  }
 }
 if (!crecerArma) {
 x -= 0.004f;
 y -= 0.004f;
 gameObject.transform.localScale = new Vector3(x, y, 0.4527f);
 if (x <= 0.255f) {
  crecerArma = true;
  }
 }
}

void asignarPlantaAArma(Notification notification) {
plantaArma = (int)notification.data;
}

void OnMouseDown() {
NotificationCenter.DefaultCenter().PostNotification(this, "ArmaEspecial", (2));
NotificationCenter.DefaultCenter().PostNotification(this, "ComprobarArmaYPlanta", plantaArma);
Destroy(gameObject);
}

public IEnumerator desaparecerArma() {
yield return new WaitForSeconds(6f);
Destroy(gameObject);
}
}
