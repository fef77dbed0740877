/*
 * Tests the main menu and the saved game state. Each test builds a component, activates it,
 * advances simulated time with TapRun and Player.Run, and then checks the level Application
 * reports as loaded, the audio source, or the text captured in consola. The progress tests write
 * values through one EstadoJuego, call Player.Clear, and read them back through a new one, so the
 * values can only survive the clear by being saved and loaded.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class MainMenuTests : HostTest
{
    /// <summary>
    /// The menu is built with typeof(AudioSource) so that menu.audio exists for the click-sound
    /// assertions.
    /// </summary>
    MainMenu Menu() { return Active(Build<MainMenu>(typeof(AudioSource))); }

    [Fact]
    public void PlayClicksAndLoadsModeGameOneSecondLater()
    {
        MainMenu menu = Menu();
        TapRun(0.5f, 0.5f);
        Assert.True(menu.audio.isPlaying);
        // The load must not happen 0.9 s after the tap. The extra 0.1 s then crosses the
        // one-second delay.
        Player.Run(0.9f);
        Assert.Null(Application.loadedLevelName);
        Player.Run(0.1f);
        Assert.Equal("ModeGame", Application.loadedLevelName);
    }

    [Fact]
    public void CreditsRateAndExitDoTheirOwnJob()
    {
        Menu();
        TapRun(0.1f, 0.7f, 1.1f);
        Assert.Equal("Credits", Application.loadedLevelName);

        // A fresh menu is needed here, because the first one has already been pressed and, as
        // AfterOnePressFurtherTapsDoNothing shows, ignores later taps.
        MainMenu menu = Menu();
        TapRun(0.5f, 0.7f);
        // Only the fixed prefix of the URL is matched, so the id that follows does not affect the
        // test.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", consola.ToString());

        menu.gameObject.SendMessage("OnApplicationPause", false);
        // The exit press comes after OnApplicationPause(false) has been delivered. Quit must not
        // appear within the 1.1 s run, but must appear once a further 0.2 s has passed.
        TapRun(0.8f, 0.7f, 1.1f);
        Assert.DoesNotContain("Quit", consola.ToString());
        Player.Run(0.2f);
        Assert.Contains("Quit", consola.ToString());
    }

    [Fact]
    public void AfterOnePressFurtherTapsDoNothing()
    {
        Menu();
        TapRun(0.8f, 0.7f);
        // This tap would load Credits on a fresh menu. Because the exit press came first, nothing
        // may load even after 1.5 s.
        TapRun(0.1f, 0.7f, 1.5f);
        Assert.Null(Application.loadedLevelName);
    }
}

public class SavedProgressTests : HostTest
{
    /// <summary>
    /// This serializable type is unrelated to EstadoJuego and is written as the save file to check
    /// that loading rejects it.
    /// </summary>
    [Serializable] class Otro { public int valor = 1; }

    [Fact]
    public void WithoutASaveStartGivesTheDefaults()
    {
        EstadoJuego estado = Build<EstadoJuego>();
        // Non-default values are set before activation so that the test can see start-up replace
        // them. The defaults are 0 for every field except mejoraEstadoArmas, which is -1.
        estado.estadoDinero = 99; estado.mejoraEstadoArmas = 2; estado.mejoraEstadoBarril = 3; estado.numeroWaveLabBio = 4;
        Active(estado);
        Player.Run(0.02f);
        Assert.Equal(new[] { 0, -1, 0, 0, 0, 0, 0, 0 }, new[] { estado.estadoDinero, estado.mejoraEstadoArmas, estado.mejoraEstadoBarril,
            estado.mejoraEstadoArmaEspecial, estado.numeroWaveLabScience, estado.numeroWaveLabBio, estado.numeroWaveBuilding, estado.numeroWaveUnderground });
    }

    [Fact]
    public void SavedValuesComeBackInAFreshWorld()
    {
        Estado(e => { e.estadoDinero = 120; e.mejoraEstadoArmas = 1; e.mejoraEstadoBarril = 2; e.mejoraEstadoArmaEspecial = 3;
            // Guardar writes the values. Without this call, the fresh state after Player.Clear
            // would show only the defaults.
            e.numeroWaveLabScience = 4; e.numeroWaveLabBio = 5; e.numeroWaveBuilding = 6; e.numeroWaveUnderground = 7; e.Guardar(); });
        Player.Clear();
        EstadoJuego estado = Estado();
        Assert.Equal(new[] { 120, 1, 2, 3, 4, 5, 6, 7 }, new[] { estado.estadoDinero, estado.mejoraEstadoArmas, estado.mejoraEstadoBarril,
            estado.mejoraEstadoArmaEspecial, estado.numeroWaveLabScience, estado.numeroWaveLabBio, estado.numeroWaveBuilding, estado.numeroWaveUnderground });
    }

    [Fact]
    public void OnlyTheFirstStateLivesAndItOutlivesLoadLevel()
    {
        EstadoJuego primero = Estado();
        EstadoJuego segundo = Active(Build<EstadoJuego>());
        Application.LoadLevel("MainMenu");
        Player.Run(0.02f);
        // Unity overloads == so that a destroyed object compares equal to null, which Assert.Null
        // would not detect.
        Assert.True(segundo == null);
        Assert.True(primero != null);
        Assert.Same(primero, EstadoJuego.estadoJuego);
    }

    [Fact]
    public void ResetSetsTheDefaultsAndSaves()
    {
        // No Guardar call is made here. The values can only come back as defaults after the clear
        // if reseteoEstadoJuego saves them itself.
        Estado(e => { e.estadoDinero = 500; e.mejoraEstadoArmas = 3; e.mejoraEstadoBarril = 5; e.numeroWaveBuilding = 9; });
        Active(Build<reseteoEstadoJuego>());
        Player.Run(0.02f);
        Player.Clear();
        EstadoJuego estado = Estado();
        Assert.Equal(new[] { 0, -1, 0, 0 }, new[] { estado.estadoDinero, estado.mejoraEstadoArmas, estado.mejoraEstadoBarril, estado.numeroWaveBuilding });
    }

    [Fact]
    public void ASaveOfAnotherTypeIsRefused()
    {
        // This writes an Otro where the save is read from. The first frame of a new EstadoJuego
        // must then throw SerializationException.
        using (FileStream file = File.Create(Application.persistentDataPath + "/datos.dat"))
            new BinaryFormatter().Serialize(file, new Otro());
        Active(Build<EstadoJuego>());
        Assert.Throws<SerializationException>(() => Player.Run(0.02f));
    }
}
