// The host's part for a match scene: the builders of its objects, shared by the match tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CalnoDex;
using UnityEngine;

/// <summary>Writes down every message it observes, with its payload.</summary>
public class Oyente : MonoBehaviour
{
    /// <summary>
    /// Each entry is the notification name, followed by "=" and the payload when there is one, e.g.
    /// "recargaArma=6" or just "acabarPartida"; tests compare the list whole and in order, so
    /// repeats count.
    /// </summary>
    public List<string> oidos = new List<string>();
    /// <summary>
    /// Registration happens in Start rather than at construction, so only notifications posted
    /// after the listener's first frame are recorded.
    /// </summary>
    void Start()
    {
        // Each name here has a handler of the same name below that forwards to Oir; a name added
        // to this list needs its own handler too.
        foreach (string n in new[] { "magiaEspecial", "aplicarBombaZombies", "acabarPartida", "soldadoAmigoCaido", "falloAPK", "recargaArma" })
            NotificationCenter.DefaultCenter().AddObserver(this, n);
    }
    void Oir(Notification n) { oidos.Add(n.name + (n.data == null ? "" : "=" + n.data)); }
    void magiaEspecial(Notification n) { Oir(n); }
    void aplicarBombaZombies(Notification n) { Oir(n); }
    void acabarPartida(Notification n) { Oir(n); }
    void soldadoAmigoCaido(Notification n) { Oir(n); }
    void falloAPK(Notification n) { Oir(n); }
    void recargaArma(Notification n) { Oir(n); }
}

/// <summary>
/// Base for match tests: on top of HostTest's empty world it loads the saved state, keeps one money
/// prefab and one listener, and offers builders that fill each script's public fields the way a
/// scene would.
/// </summary>
public abstract class MatchTest : HostTest
{
    /// <summary>
    /// Layer numbers the zombies and bullets use to tell contacts apart; a one-layer mask is 1
    /// shifted by the number, e.g. Enemigo 8 gives 256.
    /// </summary>
    protected const int Enemigo = 8, Bala = 9, BalaRevolver = 10, Perdigon = 11, BalaFusil = 12, Barril = 13, BalaFranco = 16, Suelo = 17;
    /// <summary>
    /// Zombi looks up every LayerMask field of a zombie type here by field name, so a type with a
    /// LayerMask field not listed makes it throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, int> capas = new Dictionary<string, int> { { "enemigo", Enemigo }, { "bala", Bala },
        { "balaRevolver", BalaRevolver }, { "perdigon", Perdigon }, { "balaFusil", BalaFusil }, { "barril", Barril }, { "balaFranco", BalaFranco } };
    protected readonly GameObject dinero;
    protected readonly Oyente oyente;

    /// <summary>
    /// HostTest's constructor runs first, so the world is empty and the save folder set before
    /// Estado loads EstadoJuego.estadoJuego, which Boton and GeneradorArmas later write into.
    /// </summary>
    protected MatchTest()
    {
        Estado();
        Dinero d = Build<Dinero>(typeof(Rigidbody2D));
        d.valorMonetario = 10;
        d.name = "dinero";
        dinero = d.gameObject;
        oyente = Active(Build<Oyente>());
    }

    /// <summary>
    /// Both see public instance fields only; Campo throws on a missing name, while Poner skips it,
    /// which lets Zombi try fields that only some zombie types declare.
    /// </summary>
    protected static object Campo(object o, string campo) { return o.GetType().GetField(campo).GetValue(o); }
    protected static void Poner(object o, string campo, object valor) { FieldInfo f = o.GetType().GetField(campo); if (f != null) f.SetValue(o, valor); }
    protected static void Post(string nombre, object dato = null) { NotificationCenter.DefaultCenter().PostNotification(null, nombre, dato); }
    /// <summary>
    /// Only active objects are found by tag, so the inactive templates from Zombi, Prefab or
    /// Recogida never count, only their live copies.
    /// </summary>
    protected static int Cuantos(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

    /// <summary>A zombie as a scene or prefab holds it: a body on the enemy layer, an animator child, an impact point, blood, money.</summary>
    protected MonoBehaviour Zombi(Type tipo, float x = 5, int suerte = 5)
    {
        // Built inactive so it can serve as a generator template or be switched on by the test
        // once wired.
        GameObject go = Obj("zombie", x, 0);
        go.SetActive(false);
        go.tag = "enemigo";
        go.layer = Enemigo;
        go.AddComponent<Rigidbody2D>(); go.AddComponent<Collider2D>(); go.AddComponent<AudioSource>();
        MonoBehaviour z = (MonoBehaviour)Add(go, tipo);
        GameObject anim = Obj("anim", x, 0, go.transform), impacto = Obj("impacto", x, 0, go.transform), sangre = Obj("sangre", x, 0, go.transform);
        // vidaAnim starts at 9; the tests read 9 as alive and 0 as after the killing hit.
        anim.AddComponent<Animator>().SetInteger("vidaAnim", 9);
        sangre.SetActive(false);
        // Fields named zombieXX… get the animator child; each LayerMask field gets a one-layer
        // mask from capas, e.g. a field named bala becomes 1 << 9 = 512.
        foreach (FieldInfo f in tipo.GetFields())
        {
            if (f.Name.StartsWith("zombieXX")) f.SetValue(z, anim);
            if (f.FieldType == typeof(LayerMask)) f.SetValue(z, (LayerMask)(1 << capas[f.Name]));
        }
        // The impact point goes under every name a zombie type might use; Poner ignores the ones
        // the type lacks.
        Poner(z, "radioImpacto", impacto.transform); Poner(z, "radioImpactoR", impacto.transform); Poner(z, "radioImpactoObjeto", impacto);
        Poner(z, "sangre", sangre); Poner(z, "objDinero", new[] { dinero }); Poner(z, "cantidadDeSuerte", suerte);
        return z;
    }

    protected T Zombi<T>(float x = 5, int suerte = 5) where T : MonoBehaviour { return (T)Zombi(typeof(T), x, suerte); }

    /// <summary>
    /// Follows the same zombieXX field Zombi filled; First throws for a type without one.
    /// </summary>
    protected static Animator Anim(Component z) { return ((GameObject)z.GetType().GetFields().First(f => f.Name.StartsWith("zombieXX")).GetValue(z)).GetComponent<Animator>(); }
    protected static Transform Impacto(Component z) { return (Transform)(z.GetType().GetField("radioImpacto") ?? z.GetType().GetField("radioImpactoR")).GetValue(z); }

    /// <summary>A contact with an object of that layer at the impact point, as Unity's physics delivers it.</summary>
    protected static void Golpe(Component zombi, int capa, float distancia = 0)
    {
        // The contact sits distancia right of the impact point, so a test can put a hit beyond a
        // layer's reach, as the 0.25 offsets in the damage test do.
        Vector3 p = Impacto(zombi).position;
        GameObject bala = Obj("golpe", p.x + distancia, p.y);
        bala.layer = capa;
        // The trigger message goes straight to the zombie; the contact object is then switched off
        // so it doesn't linger among active objects.
        zombi.gameObject.SendMessage("OnTriggerEnter2D", bala.AddComponent<Collider2D>());
        bala.SetActive(false);
    }

    protected static GameObject Cuerpo(float x, float y = 0, int capa = Enemigo)
    {
        GameObject go = Obj("enemigo", x, y);
        go.layer = capa;
        go.tag = "enemigo";
        go.AddComponent<Collider2D>();
        return go;
    }

    /// <summary>
    /// Inactive, named and tagged; Unity names copies with "(Clone)" appended, which the wave and
    /// explosion tests read, and counts them by this tag.
    /// </summary>
    protected static T Prefab<T>(string nombre, string tag = "Untagged", params Type[] otros) where T : Component
    {
        T c = Build<T>(otros);
        c.name = nombre;
        c.gameObject.tag = tag;
        return c;
    }

    protected static GameObject BalaPrefab()
    {
        Bala b = Prefab<Bala>("bala", "municion", typeof(Rigidbody2D), typeof(Collider2D));
        b.enemigo = 1 << Enemigo;
        b.gameObject.layer = Bala;
        return b.gameObject;
    }

    protected static GameObject[] Alertas() { return Enumerable.Range(0, 4).Select(i => Apagado("alerta")).ToArray(); }

    protected static GameObject Apagado(string nombre, Type tipo = null)
    {
        GameObject go = Obj(nombre);
        go.SetActive(false);
        if (tipo != null) Add(go, tipo);
        return go;
    }

    /// <summary>
    /// Sets the special-weapon upgrade to 4 before building; fase picks the power: the tests use 0
    /// for the ray, 1 for the helicopter, 2 or 3 for explosions.
    /// </summary>
    protected static BotonMagia Boton(int fase)
    {
        EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial = 4;
        BotonMagia b = Build<BotonMagia>();
        b.reconocedorDeFase = fase; b.xRecarga = 0.6f; b.yRecarga = 0.8f;
        b.explosion1 = Apagado("e1"); b.explosion2 = Apagado("e2"); b.explosion3 = Apagado("e3");
        b.particulasBoton = Apagado("particulas"); b.planoLuz = Apagado("luz"); b.rayoMoyano = Apagado("rayo", typeof(SuperLaser));
        Helicoptero heli = Prefab<Helicoptero>("heli", "heli", typeof(Rigidbody2D), typeof(AudioSource));
        heli.balasParticulas = Obj("balas", 0, 0, heli.transform);
        heli.balasParticulas.SetActive(false);
        heli.miniExplosiones = Prefab<disparoHelicoptero>("mini", "mini").gameObject;
        b.HelicopteroJose = heli.gameObject;
        return Active(b);
    }

    /// <summary>
    /// The generator stands at (9, 1), which is why the first zombie is checked between x 8.9 and
    /// 9.
    /// </summary>
    protected static Generador Oleadas(Puntuacion hud, GameObject[] zombis, float[] tiempos)
    {
        Generador gen = Build<Generador>();
        gen.transform.position = new Vector3(9, 1, 0);
        gen.sincronizadorOla = hud;
        gen.objZombie = zombis;
        gen.tiempoAparicionZombie = tiempos;
        return Active(gen);
    }

    protected static GameObject Recogida(Type tipo)
    {
        GameObject go = Apagado(tipo.Name, tipo);
        go.tag = "arma";
        return go;
    }

    /// <summary>
    /// comprado goes into mejoraEstadoArmas: −1 gives no pickup, 0 gives one; planta is the floor
    /// the pickups are marked for.
    /// </summary>
    protected static GeneradorArma GeneradorArmas(int comprado, int planta)
    {
        EstadoJuego.estadoJuego.mejoraEstadoArmas = comprado;
        GeneradorArma gen = Build<GeneradorArma>();
        gen.comodinGenerador = true;
        gen.plantaArmaGenerador = planta;
        gen.tiempoAparicionArma = new[] { 2f };
        gen.objArma = new[] { Recogida(typeof(Revolver)) };
        return Active(gen);
    }

    protected static GeneradorInocente Inocentes()
    {
        Inocente prefab = Prefab<Inocente>("inocente", "inocente", typeof(Rigidbody2D), typeof(Collider2D), typeof(AudioSource));
        prefab.inocenteDead = prefab.audio;
        prefab.inocenteXXX = Obj("anim", 0, 0, prefab.transform);
        prefab.inocenteXXX.AddComponent<Animator>();
        GeneradorInocente gen = Build<GeneradorInocente>();
        gen.inocente = prefab.gameObject;
        gen.tiempoAparicionInocente = new[] { 2f, 2f, 2f };
        return Active(gen);
    }

    /// <summary>
    /// generadorBalas sits at y = planta; the five clips are separate objects so tests can tell
    /// weapons apart by audio.clip.
    /// </summary>
    protected static paredDisparo Pared(int planta, GameObject[] alertas)
    {
        paredDisparo p = Build<paredDisparo>(typeof(AudioSource));
        p.numeroDePlanta = planta;
        p.admiracionAlerta0 = alertas[0]; p.admiracionAlerta1 = alertas[1]; p.admiracionAlerta2 = alertas[2]; p.admiracionAlerta3 = alertas[3];
        p.generadorBalas = Obj("canon", 0, planta);
        p.municion = Enumerable.Repeat(BalaPrefab(), 5).ToArray();
        p.pistolaSound = new AudioClip(); p.revolverSound = new AudioClip(); p.escopetaSound = new AudioClip(); p.rifleSound = new AudioClip(); p.francoSound = new AudioClip();
        return Active(p);
    }

    /// <summary>The soldier of a floor, whose reload button sits at x = 0.3 times its floor.</summary>
    protected static Soldado2D Soldado(int planta)
    {
        Soldado2D s = Build<Soldado2D>(typeof(Animator), typeof(AudioSource), typeof(Collider2D));
        s.gameObject.tag = "soldado";
        s.planta = planta;
        // The reload button's x scales with the floor: floor 2 gives 0.6, and Recargar(2) taps at
        // 0.7.
        s.xRecarga = 0.3f * planta;
        s.basicWeapon = Obj("basica", 0, 0, s.transform);
        GameObject[] armas = Enumerable.Range(0, 4).Select(i => { GameObject a = Obj("arma" + i, 0, 0, s.transform); a.SetActive(false); return a; }).ToArray();
        s.firstWeapon = armas[0]; s.secondWeapon = armas[1]; s.thirdWeapon = armas[2]; s.fourthWeapon = armas[3];
        return Active(s);
    }

    /// <summary>
    /// Taps 0.1 of the width right of the floor's button at 5% height, then runs one step; floor 0
    /// taps at 0.1, floor 3 at 1.0.
    /// </summary>
    protected static void Recargar(int planta) { TapRun(0.3f * planta + 0.1f, 0.05f); }

    /// <summary>
    /// Order is basic, then first to fourth weapon, so index n matches TipoDeBala n in the weapon
    /// tests.
    /// </summary>
    protected static bool[] Armas(Soldado2D s) { return new[] { s.basicWeapon, s.firstWeapon, s.secondWeapon, s.thirdWeapon, s.fourthWeapon }.Select(a => a.activeSelf).ToArray(); }

    protected static Puntuacion Hud(GameObject panel = null)
    {
        Puntuacion hud = Build<Puntuacion>(typeof(AudioSource));
        hud.dineroText = Text(); hud.actualText = Text(); hud.soldierText = Text();
        hud.panelGameOver = panel ?? Obj("gameover");
        hud.panelGameOver.SetActive(false);
        return Active(hud);
    }

    protected static ActualizarValoresGameOver PanelGameOver(Puntuacion hud)
    {
        // Added to the hidden panel, so it only starts once the panel is shown at the end of a
        // match.
        ActualizarValoresGameOver fin = hud.panelGameOver.AddComponent<ActualizarValoresGameOver>();
        hud.panelGameOver.AddComponent<AudioSource>();
        fin.numeroDeFase = 1; fin.puntuacion = hud; fin.ValueWave = Text(); fin.ValueMax = Text(); fin.valueMoney = Text();
        return fin;
    }
}
