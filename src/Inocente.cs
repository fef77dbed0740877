using UnityEngine;
using System.Collections;

public class Inocente : MonoBehaviour {

    //sonido de la muerte
    public AudioSource inocenteDead;

    //animaciones de caida y muerte, asi como activar el model público
    private Animator animator;
    public GameObject inocenteXXX;
    public bool inocenteMuerte;

    //velocidad de caida
    private float velocidadInocente = -2f;

    //para que no mueran nada mas aparecer
    private bool noMatarPronto=true;

	// Use this for initialization
	void Awake () {
        animator = inocenteXXX.GetComponent<Animator>();
	}
	void Start()
    {
        Physics2D.IgnoreLayerCollision(14, 8);
        Physics2D.IgnoreLayerCollision(14, 13);
        gameObject.transform.rotation = Quaternion.Euler(0F, 260F, 0F);
        StartCoroutine(tiempoInicialVivo());
    }

	// Update is called once per frame
	void FixedUpdate () {
        rigidbody2D.velocity = new Vector2(velocidadInocente, rigidbody2D.velocity.y);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        //si eres matado
        if ((collision.gameObject.tag == "municion") && (!inocenteMuerte) && (!noMatarPronto))
        {
            //animación de muerte del inocente
            inocenteMuerte = true;
            //paras su movimiento para que no se solape la animación
            velocidadInocente = 0;
            animator.SetBool("inocenteMuerto", true);
            StartCoroutine(desaparecerInocente());
            //avisar al observer de soldadoamigocaido
            NotificationCenter.DefaultCenter().PostNotification(this, "soldadoAmigoCaido");
        }
        //si es un soldado el que colisiona destruimos el modelo por si esta muerto
        //aunque haga caer la pantalla xd
        if (collision.gameObject.tag == "soldado")
        {
            Destroy(this.gameObject);
        }
    }
    //esperamos al reproducir el sonido
    public IEnumerator desaparecerInocente()
    {
        //ponemos el rigidbody del soldado en kinemático y no afectado por fuerzas para que haga más bonito
        //este puesto arriba pero jode el juego un poco quita el kinem y le afecta la velocidad si caela
        gameObject.rigidbody2D.isKinematic = true;
        //usamos el coliders "enabled" de esta forma para poder detectar el gameobject y su tag, 
        //de esta forma no implica ningún movimiento
        gameObject.collider2D.enabled = false;
        inocenteDead.Play();
        yield return new WaitForSeconds(3.5f);
        Destroy(this.gameObject);
    }
    public IEnumerator tiempoInicialVivo()
    {
        yield return new WaitForSeconds(.75f);
        noMatarPronto = false;
    }
}
