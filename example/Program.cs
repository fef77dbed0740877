// Plays the host's part for two screens: the main menu, whose Play leads to ModeGame, and the
// armory, where one weapon is bought. The save lives in the folder given as the argument, so a
// second run shows what the first one saved.
using System;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        // With no argument the save goes to a folder named save under the working directory, and
        // the stub's getter creates that folder each time it is read.
        Application.persistentDataPath = args.Length > 0 ? args[0] : "save";

        GameObject estado = new GameObject("EstadoJuego");
        // AddComponent on an active object runs Awake and OnEnable at once, so this script is
        // awake before either screen exists.
        estado.AddComponent<EstadoJuego>();

        GameObject menu = new GameObject("MainMenu");
        // The AudioSource goes on first so that it is already there when MainMenu wakes inside the
        // next AddComponent.
        menu.AddComponent<AudioSource>();
        menu.AddComponent<MainMenu>();
        // 0.02 s rounds to exactly one frame, and MainMenu's Start runs in it.
        Player.Run(0.02f);
        // The tap lands at the screen centre, (400, 240), and reaches only the next frame's OnGUI.
        Player.Click(Screen.width * 0.5f, Screen.height * 0.5f);
        while (Application.loadedLevelName != "ModeGame") Player.Run(0.02f);
        Console.WriteLine("Loaded: " + Application.loadedLevelName);

        GameObject armeria = new GameObject("Armeria");
        // The object stays inactive while its fields are filled, so Awake and OnEnable run only at
        // SetActive(true) below.
        armeria.SetActive(false);
        armeria.AddComponent<AudioSource>();
        comprarArma tienda = armeria.AddComponent<comprarArma>();
        tienda.textoYPrecioArmas = Label();
        tienda.textoYPrecioBarricada = Label();
        tienda.levelBarricade = Label();
        tienda.textoYPrecioEspecial = Label();
        tienda.levelEspecial = Label();
        tienda.actualMoney = Label();
        tienda.compradoRevolver = Bought();
        tienda.compradaEscopeta = Bought();
        tienda.compradoFusil = Bought();
        tienda.compradoFranco = Bought();
        armeria.SetActive(true);
        Player.Run(0.02f);
        Print(tienda);
        if (EstadoJuego.estadoJuego.estadoDinero == 0)
        {
            Console.WriteLine("The host gives 400$ to spend");
            EstadoJuego.estadoJuego.estadoDinero = 400;
        }
        // 0.1 of 480 is 48, so this tap lands at (400, 48).
        Player.Click(Screen.width * 0.5f, Screen.height * 0.1f);
        Player.Run(0.02f);
        Console.WriteLine("Buy weapon tapped");
        Print(tienda);
    }

    static TextMesh Label() { return new GameObject("label").AddComponent<TextMesh>(); }

    static GameObject Bought()
    {
        // The object starts hidden, so Print shows 0 for it unless something activates it.
        GameObject go = new GameObject("bought");
        go.SetActive(false);
        return go;
    }

    static void Print(comprarArma tienda)
    {
        Console.WriteLine("  " + tienda.textoYPrecioArmas.text + " | " + tienda.textoYPrecioBarricada.text + " (" + tienda.levelBarricade.text
            + ") | " + tienda.textoYPrecioEspecial.text + " (" + tienda.levelEspecial.text + ") | " + tienda.actualMoney.text
            + " | weapons shown: " + (tienda.compradoRevolver.activeSelf ? 1 : 0) + (tienda.compradaEscopeta.activeSelf ? 1 : 0)
            + (tienda.compradoFusil.activeSelf ? 1 : 0) + (tienda.compradoFranco.activeSelf ? 1 : 0));
    }
}
