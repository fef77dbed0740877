// The host's part for the tests: each test starts from a clear world with its own save folder,
// builds the objects a scene would hold and reads the console the scripts write to.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable
{
    protected readonly StringWriter consola = new StringWriter();
    readonly TextWriter salida = Console.Out;
    readonly string carpeta = Path.Combine(Path.GetTempPath(), "scripts-tests", Guid.NewGuid().ToString());

    protected HostTest()
    {
        Player.Clear();
        Application.persistentDataPath = carpeta;
        UnityEngine.Random.seed = 7;
        Console.SetOut(consola);
    }

    public void Dispose()
    {
        Console.SetOut(salida);
        Player.Clear();
        if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
    }

    /// <summary>An inactive object holding T and the given components, as a scene or prefab holds it.</summary>
    protected static T Build<T>(params Type[] otros) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        foreach (Type t in otros) Add(go, t);
        return go.AddComponent<T>();
    }

    protected static Component Add(GameObject go, Type t)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
    }

    protected static T Active<T>(T c) where T : Component { c.gameObject.SetActive(true); return c; }

    protected static GameObject Obj(string name = "obj", float x = 0, float y = 0, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    protected static TextMesh Text() { return Obj("label").AddComponent<TextMesh>(); }

    /// <summary>The saved state as the intro screen holds it, loaded by its Start, then set.</summary>
    protected static EstadoJuego Estado(Action<EstadoJuego> set = null)
    {
        EstadoJuego estado = Active(Build<EstadoJuego>());
        Player.Run(0.02f);
        if (set != null) set(estado);
        return estado;
    }

    /// <summary>Taps the screen at fractions of its width and height.</summary>
    protected static void Tap(float fx, float fy) { Player.Click(Screen.width * fx, Screen.height * fy); }

    protected static void TapRun(float fx, float fy, float seconds = 0.02f) { Tap(fx, fy); Player.Run(seconds); }

    /// <summary>Angle in degrees of a rotation about a single axis whose component is given.</summary>
    protected static float Angle(float axis, float w) { return (float)(2 * Math.Atan2(axis, w) * 180 / Math.PI); }
}
