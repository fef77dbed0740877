/*
 * Explosion effect that removes itself after a delay: an object named exactly "explosion" lives
 * 2.5 seconds and broadcasts its x position, while any other object lives 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour {

    public AudioClip explosion;
    private float posicionX;

	// Use this for initialization
	void Start () {
        if (this.gameObject.transform.name == "explosion")
        {
            StartCoroutine(finExplosion());
            calcularXBomba();
        }
        else
            StartCoroutine(finMiniExplosion());
	}
    void calcularXBomba()
    {
        posicionX = this.gameObject.transform.position.x;
        // Observers of "aplicarBombaZombies" get the x coordinate as the notification data.
        NotificationCenter.DefaultCenter().PostNotification(this, "aplicarBombaZombies", posicionX);
    }
    public IEnumerator finExplosion()
    {
        yield return new WaitForSeconds(2.5f);
        Destroy(this.gameObject);
    }
    public IEnumerator finMiniExplosion()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(this.gameObject);
    }
}
