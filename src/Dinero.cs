/*
 * Posts valorMonetario in an "incrementarDinero" notification as soon as it spawns, then rises at
 * one unit per second while spinning, and destroys itself after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Dinero : MonoBehaviour {

public int valorMonetario;
private float x, z;

void Start () {
StartCoroutine(dinero());
}

void Update () {
x += 3.0f;
z += 3.0f;
gameObject.transform.rotation = Quaternion.Euler(x,0.0f,z);
}

void FixedUpdate() {
rigidbody2D.velocity = new Vector2 (0, 1f);
}

public IEnumerator dinero () {
    NotificationCenter.DefaultCenter().PostNotification(this, "incrementarDinero", valorMonetario);
	yield return new WaitForSeconds (1.5f);
	Destroy(gameObject);
}
}
