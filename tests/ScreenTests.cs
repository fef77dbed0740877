/*
 * Tests the intro, mode selection, phase choice, armory, how-to-play, credits and game-over
 * screens. Each test fills the component's public fields with objects made by Obj and Text,
 * activates it, steps time with Player.Run or TapRun, and checks kinematic flags, label text,
 * loaded level names and saved EstadoJuego values. Loops over cases call Player.Clear at the start
 * of each pass so that each case starts from an empty world. Timings are checked by running to
 * just before a deadline, asserting nothing has happened yet, and then running slightly past it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroTests : HostTest
{
    [Fact]
    public void LettersFallOneByOneThenTheTitleAndMainMenuLoads()
    {
        GameObject[] letras = new GameObject[7];
        // The letters start kinematic so that the moment the script releases each one shows up as
        // isKinematic turning false.
        for (int i = 0; i < 7; i++) { letras[i] = Obj(); letras[i].AddComponent<Rigidbody2D>().isKinematic = true; }
        introScript intro = Build<introScript>(typeof(Rigidbody2D));
        intro.rigidbody2D.isKinematic = true;
        intro.letraE = letras[0]; intro.letraS2 = letras[1]; intro.letraG = letras[2]; intro.letraD = letras[3];
        intro.letraI = letras[4]; intro.letraS = letras[5]; intro.letraN = letras[6];
        intro.sujecion = Obj();
        Active(intro);
        // These are the release times in seconds: the seven letters in the field order E, S2, G,
        // D, I, S, N, then the intro's own body at 2.5 s.
        float[] tiempos = { 1.0f, 1.2f, 1.6f, 1.8f, 2.2f, 2.3f, 2.4f, 2.5f };
        for (int i = 0; i < 8; i++)
        {
            Rigidbody2D cuerpo = i < 7 ? letras[i].rigidbody2D : intro.rigidbody2D;
            // Each run is measured from Time.time so that earlier steps do not add up. For
            // example, the third letter starts at 1.24 s and runs 0.36 s to reach 1.6 s.
            Player.Run(tiempos[i] - Time.time);
            Assert.True(cuerpo.isKinematic);
            Assert.Equal(Quaternion.identity, intro.sujecion.transform.rotation);
            Player.Run(0.04f);
            Assert.False(cuerpo.isKinematic);
        }
        Assert.NotEqual(Quaternion.identity, intro.sujecion.transform.rotation);
        // MainMenu must load after 3.8 s but by 3.86 s.
        Player.Run(3.8f - Time.time);
        Assert.Null(Application.loadedLevelName);
        Player.Run(0.06f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}

public class SelectModeTests : HostTest
{
    SelectMode Pantalla()
    {
        SelectMode modo = Build<SelectMode>(typeof(AudioSource));
        // Armory needs a Text, because the pulse test reads its scale.
        modo.Armory = Text();
        return Active(modo);
    }

    [Fact]
    public void EachButtonClicksAndLoadsItsSceneOneSecondLater()
    {
        // Each tuple holds a tap position as two screen fractions and the scene that tap must
        // load.
        var botones = new[] { (0.5f, 0.1f, "Armeria"), (0.5f, 0.3f, "Levels"), (0.2f, 0.78f, "HowToPlay"), (0.7f, 0.78f, "MainMenu") };
        foreach (var (fx, fy, escena) in botones)
        {
            Player.Clear();
            SelectMode modo = Pantalla();
            TapRun(fx, fy, 0.9f);
            Assert.True(modo.audio.isPlaying);
            Assert.Null(Application.loadedLevelName);
            // Nothing is loaded after the tap plus 0.9 s. The extra 0.12 s must bring the load.
            Player.Run(0.12f);
            Assert.Equal(escena, Application.loadedLevelName);
        }
    }

    [Fact]
    public void AfterOnePressTheButtonsAreGone()
    {
        Pantalla();
        TapRun(0.5f, 0.3f);
        // On a fresh screen this tap would load Armeria. Levels still wins because the first press
        // removes the buttons.
        TapRun(0.5f, 0.1f, 1.5f);
        Assert.Equal("Levels", Application.loadedLevelName);
    }

    [Fact]
    public void TheArmoryTitlePulsesBetweenItsBounds()
    {
        SelectMode modo = Pantalla();
        // min starts above and max below any expected scale, so the first sample replaces both.
        // One hundred 0.02 s frames give 2 s of samples.
        float min = 1, max = 0;
        for (int i = 0; i < 100; i++)
        {
            Player.Run(0.02f);
            min = Math.Min(min, modo.Armory.transform.localScale.x);
            max = Math.Max(max, modo.Armory.transform.localScale.x);
        }
        Assert.InRange(min, 0.198f, 0.201f);
        Assert.InRange(max, 0.224f, 0.227f);
    }

    [Fact]
    public void TheArmorySignLoadsTheArmory()
    {
        botonArmory cartel = Active(Build<botonArmory>(typeof(AudioSource)));
        Player.Run(0.02f);
        cartel.gameObject.SendMessage("OnMouseDown");
        Assert.True(cartel.audio.isPlaying);
        // The sign's load falls after 1.16 s but by 1.22 s from OnMouseDown.
        Player.Run(1.16f);
        Assert.Null(Application.loadedLevelName);
        Player.Run(0.06f);
        Assert.Equal("Armeria", Application.loadedLevelName);
    }
}

public class PhaseChoiceTests : HostTest
{
    ElegirFase Fases(int ciencia, int bio, int edificio, int subsuelo)
    {
        // The best wave of each phase is set before building, and that is what decides which
        // phases open in these tests.
        Estado(e => { e.numeroWaveLabScience = ciencia; e.numeroWaveLabBio = bio; e.numeroWaveBuilding = edificio; e.numeroWaveUnderground = subsuelo; });
        ElegirFase fase = Build<ElegirFase>(typeof(AudioSource));
        fase.waveTech = Text(); fase.waveBio = Text(); fase.waveRuins = Text(); fase.waveUnder = Text();
        fase.planchaInicial = Obj(); fase.planchaArriba = Obj(); fase.planchaMedio = Obj(); fase.planchaAbajo = Obj();
        foreach (GameObject p in new[] { fase.planchaInicial, fase.planchaArriba, fase.planchaMedio, fase.planchaAbajo })
            p.AddComponent<Rigidbody2D>().isKinematic = true;
        // The clips are set because the tap test compares audio.clip with sonidoRecarga.
        fase.maderaCae = new AudioClip(); fase.maderaCae2 = new AudioClip(); fase.sonidoRecarga = new AudioClip();
        return Active(fase);
    }

    [Fact]
    public void LabelsShowEachPhasesBestWaveInRomanNumerals()
    {
        ElegirFase fase = Fases(3, 17, 9, 16);
        Player.Run(0.5f);
        // The labels are still unset at 0.5 s and must be filled by 0.54 s.
        Assert.Null(fase.waveTech.text);
        Player.Run(0.04f);
        // A best wave of 17 is expected to show as WTF while 16 shows as XVI. The game-over tests
        // expect the same mapping.
        Assert.Equal(new[] { "III", "WTF", "IX", "XVI" }, new[] { fase.waveTech.text, fase.waveBio.text, fase.waveRuins.text, fase.waveUnder.text });
    }

    [Fact]
    public void EachPhaseLoadsOnlyWhenOpenAfterTheReloadSound()
    {
        // Each tuple holds the tap height, the scene, and the science, bio and building best waves
        // that open it. BioLab needs science 3, LightRuin needs bio 6 and UnderGround needs
        // building 8. TechLab opens with all of them at 0.
        var fases = new[] { (0.15f, "TechLab", 0, 0, 0), (0.35f, "BioLab", 3, 0, 0), (0.55f, "LightRuin", 0, 6, 0), (0.7f, "UnderGround", 0, 0, 8) };
        foreach (var (fy, escena, ciencia, bio, edificio) in fases)
        {
            if (escena != "TechLab")
            {
                Player.Clear();
                // In the locked pass, the value that opens this phase is zeroed and the others get
                // 2, 5 and 7, each below its opening value. For BioLab this gives science 0, bio
                // 5, building 7.
                Fases(ciencia == 0 ? 2 : 0, bio == 0 ? 5 : 0, edificio == 0 ? 7 : 0, 0);
                TapRun(0.5f, fy, 1.5f);
                Assert.Null(Application.loadedLevelName);
            }
            Player.Clear();
            ElegirFase fase = Fases(ciencia, bio, edificio, 0);
            TapRun(0.5f, fy);
            Assert.Same(fase.sonidoRecarga, fase.audio.clip);
            Assert.True(fase.audio.isPlaying);
            // The reload sound plays first, and the scene loads after 0.88 s but by 1.0 s.
            Player.Run(0.88f);
            Assert.Null(Application.loadedLevelName);
            Player.Run(0.12f);
            Assert.Equal(escena, Application.loadedLevelName);
        }
    }

    [Fact]
    public void ALockedTapLeavesTheOthersUsableAndOnlyTheFirstAcceptedTapCounts()
    {
        Fases(2, 0, 0, 0);
        // Science 2 is below 3, so this BioLab tap is ignored. The corner tap that follows is
        // accepted, and the TechLab tap after it no longer counts.
        TapRun(0.5f, 0.35f);
        TapRun(0.8f, 0.9f);
        TapRun(0.5f, 0.15f, 1.5f);
        Assert.Equal("ModeGame", Application.loadedLevelName);
    }

    [Fact]
    public void PlanksFallWhenTheirPhasesAreOpenAndEachTurnsFromItsOwnStart()
    {
        // Science 3 and bio 6 open BioLab and LightRuin. Building 7 is below 8, so UnderGround
        // stays locked and its plank never falls.
        ElegirFase fase = Fases(3, 6, 7, 0);
        Player.Run(0.24f);
        Assert.True(fase.planchaInicial.rigidbody2D.isKinematic);
        Player.Run(0.04f);
        Assert.False(fase.planchaInicial.rigidbody2D.isKinematic);
        // The upper plank falls after 0.74 s but by 0.98 s. Its rotation, put through Angle from
        // the quaternion's x and w, must lie between 9 and 12.
        Player.Run(0.74f - Time.time);
        Assert.True(fase.planchaArriba.rigidbody2D.isKinematic);
        Player.Run(0.24f);
        Assert.False(fase.planchaArriba.rigidbody2D.isKinematic);
        Quaternion arriba = fase.planchaArriba.transform.rotation;
        Assert.InRange(Angle(arriba.x, arriba.w), 9, 12);
        Player.Run(1.3f - Time.time);
        Assert.False(fase.planchaMedio.rigidbody2D.isKinematic);
        Player.Run(1.0f);
        // At about 2.3 s the bottom plank is still kinematic, because UnderGround is locked.
        Assert.True(fase.planchaAbajo.rigidbody2D.isKinematic);
    }
}

public class ArmoryTests : HostTest
{
    comprarArma Armeria(int armas, int barril, int especial, int dinero)
    {
        // The levels and the money are set before the shop starts, so its first frame shows labels
        // for these values.
        Estado(e => { e.mejoraEstadoArmas = armas; e.mejoraEstadoBarril = barril; e.mejoraEstadoArmaEspecial = especial; e.estadoDinero = dinero; });
        comprarArma tienda = Build<comprarArma>(typeof(AudioSource));
        tienda.textoYPrecioArmas = Text(); tienda.textoYPrecioBarricada = Text(); tienda.levelBarricade = Text();
        tienda.textoYPrecioEspecial = Text(); tienda.levelEspecial = Text(); tienda.actualMoney = Text();
        tienda.compradoRevolver = Obj(); tienda.compradaEscopeta = Obj(); tienda.compradoFusil = Obj(); tienda.compradoFranco = Obj();
        // The purchased-weapon markers start inactive. Mostradas counts how many of them the shop
        // turns on.
        foreach (GameObject g in new[] { tienda.compradoRevolver, tienda.compradaEscopeta, tienda.compradoFusil, tienda.compradoFranco }) g.SetActive(false);
        Active(tienda);
        Player.Run(0.02f);
        return tienda;
    }

    static int Mostradas(comprarArma t)
    {
        return new[] { t.compradoRevolver, t.compradaEscopeta, t.compradoFusil, t.compradoFranco }.Count(g => g.activeSelf);
    }

    [Fact]
    public void PricesAndLabelsFollowTheLevels()
    {
        // Each table is indexed by the label position, which is the weapon level plus 1, the
        // barricade level, and the special level.
        string[] armas = { "BUY WEAPON:30$", "BUY WEAPON:75$", "BUY WEAPONS:270$", "BUY WEAPONS:750$", "ARSENAL COMPLETE" };
        string[] barril = { "UPGRADE BARRICADE:30$|Level: I", "UPGRADE BARRICADE:75$|Level: II", "UPGRADE BARRICADE:150$|Level: III",
            "UPGRADE BARRICADE:300$|Level: IV", "UPGRADE BARRICADE:500$|Level: V", "BARRICADE COMPLETE|Level: VI" };
        string[] especial = { "UPGRADE Special:30$|Level: I", "UPGRADE Special:75$|Level: II", "UPGRADE Special:150$|Level: III",
            "UPGRADE Special:500$|Level: IV", "Special Complete|Level: V" };
        for (int nivel = 0; nivel < 6; nivel++)
        {
            Player.Clear();
            // For example, nivel 2 gives weapons 1, barricade 2 and special 2, so the expected
            // labels are BUY WEAPONS:270$, two markers, and UPGRADE BARRICADE:150$|Level: III.
            // From nivel 4 on, the weapons and special levels stay capped.
            comprarArma t = Armeria(Math.Min(nivel, 4) - 1, nivel, Math.Min(nivel, 4), 42);
            Assert.Equal(armas[Math.Min(nivel, 4)], t.textoYPrecioArmas.text);
            Assert.Equal(Math.Min(nivel, 4), Mostradas(t));
            Assert.Equal(barril[nivel], t.textoYPrecioBarricada.text + "|" + t.levelBarricade.text);
            Assert.Equal(especial[Math.Min(nivel, 4)], t.textoYPrecioEspecial.text + "|" + t.levelEspecial.text);
            Assert.Equal("TOTAL: 42", t.actualMoney.text);
        }
    }

    [Fact]
    public void EachPurchaseWithEnoughMoneyTakesThePriceRaisesTheLevelAndSaves()
    {
        // The money is exactly 270 for weapons at level 1, plus 150 for barricade level 2, plus
        // 500 for special level 3, so it ends at 0.
        comprarArma t = Armeria(1, 2, 3, 270 + 150 + 500);
        TapRun(0.5f, 0.1f);
        Assert.True(t.audio.isPlaying);
        TapRun(0.5f, 0.4f);
        TapRun(0.5f, 0.6f);
        Assert.Equal(new[] { "BUY WEAPONS:750$", "UPGRADE BARRICADE:300$", "Special Complete", "TOTAL: 0" },
            new[] { t.textoYPrecioArmas.text, t.textoYPrecioBarricada.text, t.textoYPrecioEspecial.text, t.actualMoney.text });
        Player.Clear();
        EstadoJuego e = Estado();
        // Read after the clear, each level is one higher and the money is 0, which shows that
        // every purchase saved.
        Assert.Equal(new[] { 0, 2, 3, 4 }, new[] { e.estadoDinero, e.mejoraEstadoArmas, e.mejoraEstadoBarril, e.mejoraEstadoArmaEspecial });
    }

    [Fact]
    public void WithoutEnoughMoneyNothingChangesAndTheLabelFlashesRed()
    {
        // A balance of 29 is one below the cheapest price of 30, so all three purchases must fail.
        comprarArma t = Armeria(-1, 0, 0, 29);
        foreach (var (fy, etiqueta) in new[] { (0.1f, t.textoYPrecioArmas), (0.4f, t.textoYPrecioBarricada), (0.6f, t.textoYPrecioEspecial) })
        {
            TapRun(0.5f, fy);
            // The label turns red at once and is back to black 1.5 s later.
            Assert.Equal(Color.red, etiqueta.color);
            Player.Run(1.5f);
            Assert.Equal(Color.black, etiqueta.color);
        }
        Assert.False(t.audio.isPlaying);
        Assert.Equal(new[] { 29, -1, 0, 0 }, new[] { EstadoJuego.estadoJuego.estadoDinero, EstadoJuego.estadoJuego.mejoraEstadoArmas,
            EstadoJuego.estadoJuego.mejoraEstadoBarril, EstadoJuego.estadoJuego.mejoraEstadoArmaEspecial });
        // The corner tap is the shop's exit to ModeGame.
        TapRun(0.7f, 0.8f);
        Assert.Equal("ModeGame", Application.loadedLevelName);
    }
}

public class HowToPlayTests : HostTest
{
    [Fact]
    public void EachTapMovesOnePanelOnAndTheCornerLoadsModeGame()
    {
        HowToPlay como = Build<HowToPlay>();
        GameObject[] paneles = new GameObject[7];
        // Only the first panel is active at the start.
        for (int i = 0; i < 7; i++) { paneles[i] = Obj(); paneles[i].SetActive(i == 0); }
        como.iniciandoExpl = paneles[0]; como.dispararExpl = paneles[1]; como.reloadExpl = paneles[2]; como.friendlyFireExpl = paneles[3];
        como.specialExpl = paneles[4]; como.moneyWaveExpl = paneles[5]; como.finExpl = paneles[6];
        Active(como);
        for (int paso = 1; paso <= 7; paso++)
        {
            TapRun(0.5f, 0.4f);
            // Math.Min caps the index at 6, so the seventh tap leaves finExpl showing.
            int visible = Math.Min(paso, 6);
            Assert.Equal(Enumerable.Range(0, 7).Select(i => i == visible), paneles.Select(p => p.activeSelf));
        }
        TapRun(0.8f, 0.9f);
        Assert.Equal("ModeGame", Application.loadedLevelName);
    }
}

public class CreditsTests : HostTest
{
    [Fact]
    public void LinksOpenThePageAndBackReturnsToTheMenu()
    {
        Credits creditos = Active(Build<Credits>(typeof(AudioSource)));
        TapRun(0.2f, 0.7f);
        TapRun(0.7f, 0.7f);
        // Each OpenURL is counted as the number of Split pieces minus one. The two link taps give
        // 2.
        Assert.Equal(2, consola.ToString().Split("OpenURL https://social.example/pages/game-page").Length - 1);
        TapRun(0.5f, 0.8f, 0.9f);
        Assert.True(creditos.audio.isPlaying);
        // This link tap comes after the back press, and the count of 2 shows it opened nothing.
        TapRun(0.2f, 0.7f);
        Assert.Equal(2, consola.ToString().Split("OpenURL").Length - 1);
        Assert.Null(Application.loadedLevelName);
        Player.Run(0.12f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void TheCreditsRiseAndStopAt78Seconds()
    {
        MovimientoCreditos texto = Active(Build<MovimientoCreditos>(typeof(Rigidbody2D)));
        // The bounds fit a rise of 0.3 units per second from y 0: 3 at 10 s, and 23.4 at 78 s
        // after which it holds (0.3 × 78 = 23.4) with zero vertical velocity.
        Player.Run(10f);
        Assert.InRange(texto.transform.position.y, 2.95f, 3.05f);
        Player.Run(70f);
        Assert.InRange(texto.transform.position.y, 23.35f, 23.45f);
        Assert.Equal(0f, texto.rigidbody2D.velocity.y);
    }
}

public class GameOverTests : HostTest
{
    ActualizarValoresGameOver GameOver(int fase, int ola, int dinero, int mejor)
    {
        // The money starts at 5 so that the test can see it replaced by the run's dineroActual.
        // All four best waves start at mejor.
        Estado(e => { e.estadoDinero = 5; e.numeroWaveLabScience = e.numeroWaveLabBio = e.numeroWaveBuilding = e.numeroWaveUnderground = mejor; });
        Puntuacion puntos = Build<Puntuacion>();
        puntos.numeroDeOla = ola;
        puntos.dineroActual = dinero;
        ActualizarValoresGameOver fin = Build<ActualizarValoresGameOver>(typeof(AudioSource));
        // numeroDeFase selects which best wave is updated, in the order Mejores lists them: 1
        // science, 2 bio, 3 building, 4 underground.
        fin.numeroDeFase = fase; fin.puntuacion = puntos; fin.ValueWave = Text(); fin.ValueMax = Text(); fin.valueMoney = Text();
        return Active(fin);
    }

    static int[] Mejores(EstadoJuego e)
    {
        return new[] { e.numeroWaveLabScience, e.numeroWaveLabBio, e.numeroWaveBuilding, e.numeroWaveUnderground };
    }

    [Fact]
    public void OnEnableTheRunIsShownAndSaved()
    {
        ActualizarValoresGameOver fin = GameOver(1, 7, 230, 5);
        // The labels are filled on activation without any time run. ValueMax shows the higher of
        // this run's wave and the phase's saved best.
        Assert.Equal(new[] { "VII", "VII", "230" }, new[] { fin.ValueWave.text, fin.ValueMax.text, fin.valueMoney.text });
        // The sound starts after 0.98 s but by 1.04 s.
        Player.Run(0.98f);
        Assert.False(fin.audio.isPlaying);
        Player.Run(0.06f);
        Assert.True(fin.audio.isPlaying);
        Player.Clear();
        EstadoJuego e = Estado();
        Assert.Equal(230, e.estadoDinero);
        // Phase 1's best rises from 5 to 7 and the others stay at 5. The money saved is the run's
        // 230.
        Assert.Equal(new[] { 7, 5, 5, 5 }, Mejores(e));
    }

    [Fact]
    public void EachPhasesBestWaveRisesOnlyWhenThisRunIsHigher()
    {
        for (int fase = 1; fase <= 4; fase++)
        {
            Player.Clear();
            ActualizarValoresGameOver fin = GameOver(fase, 17, 0, 16);
            // Wave 17 beats 16, so only the played phase's best becomes 17.
            Assert.Equal(new[] { "WTF", "WTF" }, new[] { fin.ValueWave.text, fin.ValueMax.text });
            Assert.Equal(Enumerable.Range(1, 4).Select(f => f == fase ? 17 : 16), Mejores(EstadoJuego.estadoJuego));
            Player.Clear();
            fin = GameOver(fase, 9, 0, 9);
            Assert.Equal(new[] { "IX", "IX" }, new[] { fin.ValueWave.text, fin.ValueMax.text });
            Player.Clear();
            fin = GameOver(fase, 4, 0, 9);
            // A lower run, 4 against 9, keeps the best at 9 and still shows IX as the maximum.
            Assert.Equal(new[] { "IV", "IX" }, new[] { fin.ValueWave.text, fin.ValueMax.text });
            Assert.Equal(new[] { 9, 9, 9, 9 }, Mejores(EstadoJuego.estadoJuego));
        }
    }

    [Fact]
    public void PlayAgainReloadsThePhaseMenuLoadsMainMenuAndOnlyPhases3And4ShowAnAd()
    {
        // This gets the ad manager used by the screen. The test reads its prepared unit and its
        // count of shown interstitials.
        InterstitialManager anuncios = EasyGoogleMobileAds.GetInterstitialManager();
        string[] escenas = { "TechLab", "BioLab", "LightRuin", "UnderGround" };
        for (int fase = 1; fase <= 4; fase++)
            foreach (var (fy, escena) in new[] { (0.75f, escenas[fase - 1]), (0.9f, "MainMenu") })
            {
                Player.Clear();
                GameOver(fase, 2, 0, 0);
                Player.Run(0.02f);
                Assert.Equal(fase >= 3 ? "YOUR_AD_UNIT_ID" : null, anuncios.preparedAdUnit);
                int vistos = anuncios.interstitialsShown;
                TapRun(0.5f, fy);
                Assert.Equal(escena, Application.loadedLevelName);
                Assert.Equal(vistos + (fase >= 3 ? 1 : 0), anuncios.interstitialsShown);
            }
    }
}
