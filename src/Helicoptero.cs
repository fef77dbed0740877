/*
 * Helicopter that flies right at 5, after 3 seconds slows to 1.5 and turns, then 1.5 seconds later
 * shows its bullet particles and spawns a mini explosion at a random point every 0.2 seconds for 6
 * seconds, and destroys itself 4 seconds after that.
 */
using UnityEngine;
using System.Collections;
using System;

public class Helicoptero : MonoBehaviour
{
    public GameObject balasParticulas;
    public GameObject miniExplosiones;
    public AudioClip disparoHelicoptero;

    private float y = 90f, sonidoHelice=0.0025f;
    private bool activarRotacion;
    private bool pararInvoke;


    // Use this for initialization
    void Start () {
        rigidbody2D.velocity = new Vector2(5f, rigidbody2D.velocity.y);
        StartCoroutine(girarYPararHelicoptero());
    }

    // Update is called once per frame
    void Update ()
    {
        if (activarRotacion)
        {
            // Yaw drops 0.3 degrees per frame from 90 while the x tilt stays fixed.
            y = y - 0.3f;
            gameObject.transform.rotation = Quaternion.Euler(16.28827f, y, 0);
        }
        // Volume grows by 0.0025 per frame; AudioSource clamps it to 1, which is reached after
        // about 400 frames.
        sonidoHelice = sonidoHelice + 0.0025f;
        audio.volume = sonidoHelice;
    }
    public IEnumerator girarYPararHelicoptero()
    {
        yield return new WaitForSeconds(3);
        activarRotacion = true;
        rigidbody2D.velocity = new Vector2(1.5f, rigidbody2D.velocity.y);
        yield return new WaitForSeconds(1.5f);
        activarDisparosHelicoptero();
        balasParticulas.SetActive(true);
        yield return new WaitForSeconds(6);
        // This ends the explosion chain, since activarDisparosHelicoptero re-invokes itself only
        // while this flag is false.
        pararInvoke = true;
        yield return new WaitForSeconds(4);
        Destroy(this.gameObject);
    }
    void activarDisparosHelicoptero()
    {
        if (!pararInvoke)
        {
            float posicionX = UnityEngine.Random.Range(-1.4f, 2.5f);
            float posicionY = UnityEngine.Random.Range(-4.9f, 3.3f);
            Instantiate(miniExplosiones, new Vector3(posicionX, posicionY, 0), Quaternion.identity);

            Invoke("activarDisparosHelicoptero", 0.2f);
        }
    }
}
