/*
 * Scenario tests for a match: each class builds only the objects it needs with the MatchTest
 * builders, moves simulated time forward with Player.Run, and drives the scripts by posting
 * notifications, tapping screen fractions or sending Unity messages straight to an object. Results
 * are read from public fields, components, tag counts and the Oyente list. Many waits are written
 * as a target time minus Time.time, so they end at that moment however long the earlier steps
 * took. The world, the notification center and EstadoJuego.estadoJuego are shared statics, which
 * is why the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalnoDex;
using UnityEngine;
using Xunit;

public class HudTests : MatchTest
{
    /// <summary>
    /// Covers the HUD over a whole match: money label, music start, fifteen waves of 40 simulated
    /// seconds, the end after three fallen friends, then the panel and the saved money.
    /// </summary>
    [Fact]
    public void MoneyWavesLossesAndTheEndOfTheMatch()
    {
        // Money starts at 50, so the 25 posted after the first step shows as $75; the panel and
        // the save later report that same 75.
        EstadoJuego.estadoJuego.estadoDinero = 50;
        Puntuacion hud = Hud();
        ActualizarValoresGameOver fin = PanelGameOver(hud);
        Player.Run(0.02f);
        Post("incrementarDinero", 25);
        Assert.Equal("$75", hud.dineroText.text);
        // Music is silent at exactly 9 s and playing by 9.06 s.
        Player.Run(9f - Time.time);
        Assert.False(hud.audio.isPlaying);
        Player.Run(0.06f);
        Assert.True(hud.audio.isPlaying);
        string[] romanos = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII", "XIII", "XIV", "XV" };
        // For wave n the label's x scale is sampled every step from 40n−39 to 40n−37 s to catch
        // its peak, then read at rest at 40n−20 s; for wave 3 that is 81 to 83 s, then 100 s. Wave
        // 1 stays at scale 1; later waves rest at the fixed small scale after peaking above 0.16.
        for (int ola = 1; ola <= 15; ola++)
        {
            float mayor = 0;
            for (Player.Run(40 * ola - 39 - Time.time); Time.time < 40 * ola - 37; Player.Run(0.02f))
                mayor = Math.Max(mayor, hud.actualText.transform.localScale.x);
            Player.Run(40 * ola - 20 - Time.time);
            Assert.Equal("Wave: " + romanos[ola - 1], hud.actualText.text);
            Assert.Equal(ola == 1 ? new Vector3(1, 1, 1) : new Vector3(0.1251f, 0.0504f, 1), hud.actualText.transform.localScale);
            Assert.True(ola == 1 || mayor > 0.16f);
        }
        Player.Run(601 - Time.time);
        Assert.Equal("Wave: Die", hud.actualText.text);
        string[] caidos = { "X", "XX", "XXX" };
        // Each fallen friend adds an X to the soldier label; the end message is absent before each
        // post and present only after the third.
        foreach (string c in caidos)
        {
            Assert.DoesNotContain("acabarPartida", oyente.oidos);
            Post("soldadoAmigoCaido");
            Assert.Equal(c, hud.soldierText.text);
        }
        Assert.Contains("acabarPartida", oyente.oidos);
        Assert.Equal(0.07f, hud.audio.volume);
        Assert.Equal(new[] { "XVI", "75" }, new[] { fin.ValueWave.text, fin.valueMoney.text });
        // After the end the clock no longer advances, and the money is kept in the saved state.
        float reloj = hud.cronometro;
        Player.Run(1);
        Assert.Equal(reloj, hud.cronometro);
        Assert.Equal(75, EstadoJuego.estadoJuego.estadoDinero);
    }
}

public class ZombieTests : MatchTest
{
    /// <summary>
    /// The five types that walk, die in one sniper hit and answer the match messages in the tests
    /// below.
    /// </summary>
    static readonly Type[] tipos = { typeof(ZombieZero), typeof(ZombieOne), typeof(ZombieTwo), typeof(ZombieFive), typeof(ZombieEight) };

    [Fact]
    public void TheGeneratorSendsZombiesThatGrowInKindAndPaceWithTheWave()
    {
        Puntuacion hud = Hud();
        // Thirteen templates named z0 to z12 and seventeen spawn times 0.5, 0.6, … 2.1 s.
        Oleadas(hud, Enumerable.Range(0, 13).Select(i => { ZombieZero z = Zombi<ZombieZero>(); z.name = "z" + i; return z.gameObject; }).ToArray(),
            Enumerable.Range(0, 17).Select(i => 0.5f + 0.1f * i).ToArray());
        // Nothing by 5 s; by 5.06 s one zombie stands just left of the generator.
        Player.Run(5f);
        Assert.Equal(0, Cuantos("enemigo"));
        Player.Run(0.06f);
        Assert.InRange(GameObject.FindGameObjectWithTag("enemigo").transform.position.x, 8.9f, 9f);
        // Over two 30-second stretches, each newly seen zombie after the first adds its template
        // index parsed from a name like "z7(Clone)" and the pause since the previous spawn, both
        // plus 100 × wave, so values under 200 belong to wave 1. The loop's increment sets the
        // clock to 561 s, so the second stretch runs in a late wave.
        var vistos = new HashSet<GameObject>();
        List<int> tipo = new List<int>();
        List<float> pausa = new List<float>();
        float ultimo = Time.time;
        for (int ola = 1; ola <= 2; ola++, hud.cronometro = 561)
            for (float fin = Time.time + 30; Time.time < fin; Player.Run(0.02f))
                foreach (GameObject z in GameObject.FindGameObjectsWithTag("enemigo"))
                    if (vistos.Add(z) && vistos.Count > 1)
                    {
                        tipo.Add(int.Parse(z.name.Substring(1, z.name.IndexOf('(') - 1)) + 100 * ola);
                        pausa.Add(Time.time - ultimo + 100 * ola);
                        ultimo = Time.time;
                    }
        // Wave 1 draws only templates 0–7 with pauses up to 0.85 s; the late wave reaches
        // templates 8–12 and pauses up to 2.15 s.
        Assert.InRange(tipo.Where(t => t < 200).Max() - 100, 0, 7);
        Assert.InRange(tipo.Max() - 200, 8, 12);
        Assert.InRange(pausa.Where(p => p < 200).Max() - 100, 0.5f, 0.85f);
        Assert.InRange(pausa.Max() - 200, 0.85f, 2.15f);
        // Ending the match removes every live zombie within 5 s.
        Post("acabarPartida");
        Player.Run(5);
        Assert.Equal(0, Cuantos("enemigo"));
    }

    [Fact]
    public void ZombiesWalkLeftAndDieOfTheirWounds()
    {
        Puntuacion hud = Hud();
        foreach (Type t in tipos)
        {
            MonoBehaviour z = Active(Zombi(t, 5, 1));
            Player.Run(1);
            // velocidadZombie0 is negative, so 1.01 × it is the left bound and 0.97 × it the right
            // one after a second of walking from x = 5.
            float velocidad = (float)Campo(z, "velocidadZombie0");
            Assert.Equal(velocidad, z.rigidbody2D.velocity.x);
            Assert.InRange(z.transform.position.x, 5 + velocidad * 1.01f, 5 + velocidad * 0.97f);
            // One sniper hit kills every type: vidaAnim 0 and blood shown. ZombieZero is removed
            // between 0.33 and 0.37 s later, the others between 0.43 and 0.47 s, moving right
            // until then.
            Golpe(z, BalaFranco);
            Assert.Equal(0, Anim(z).GetInteger("vidaAnim"));
            Assert.True(((GameObject)Campo(z, "sangre")).activeSelf);
            float fin = t == typeof(ZombieZero) ? 0.35f : 0.45f;
            Player.Run(fin - 0.02f);
            Assert.True(z != null && z.rigidbody2D.velocity.x > 0 && Anim(z).GetInteger("vidaAnim") == 0);
            Player.Run(0.04f);
            Assert.True(z == null);
        }
        // Five deaths with suerte 1 leave the money label at $0.
        Assert.Equal("$0", hud.dineroText.text);
    }

    [Fact]
    public void EachBulletLayerTakesItsDamageWithinItsReach()
    {
        ZombieTwo z = Active(Zombi<ZombieTwo>());
        // Sixteen life points; the two hits 0.25 right of the impact point show the pellet out of
        // reach and the plain bullet still landing, leaving 15.
        z.vida = 16;
        Player.Run(0.02f);
        Golpe(z, Perdigon, 0.25f);
        Golpe(z, Bala, 0.25f);
        Assert.Equal(15, z.vida);
        // At the impact point the layers take 1, 2, 4, 3 and 5 in turn; after the third hit life
        // is 15 − (1 + 2 + 4) = 8, and only the fifth, reaching 0, drops vidaAnim from 9.
        int[] capas = { Bala, BalaRevolver, Perdigon, BalaFusil, BalaFranco }, dano = { 1, 2, 4, 3, 5 };
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(9, Anim(z).GetInteger("vidaAnim"));
            Golpe(z, capas[i]);
            Assert.Equal(15 - dano.Take(i + 1).Sum(), z.vida);
        }
        Assert.Equal(0, Anim(z).GetInteger("vidaAnim"));
    }

    [Fact]
    public void EightShrugsOffPlainBulletsFiveRunsWhenHurtAndBarrelsAreAttacked()
    {
        // Eight at x 2, five at x 6 with a barrel body 0.1 to its right on the Barril layer.
        ZombieEight ocho = Active(Zombi<ZombieEight>(2));
        ZombieFive cinco = Active(Zombi<ZombieFive>(6));
        GameObject barril = Cuerpo(6.1f, 0, Barril);
        Player.Run(0.02f);
        // A plain bullet leaves Eight at 2 life and plays its sound.
        Golpe(ocho, Bala);
        Assert.Equal(2, ocho.vida);
        Assert.True(ocho.audio.isPlaying);
        Assert.True(Anim(cinco).GetBool("ataqueBarril") == false);
        // One plain bullet sets Five attacking the barrel at −1.5 with vidaAnim 4; removing the
        // barrel clears the attack one step later.
        Golpe(cinco, Bala);
        Assert.True(Anim(cinco).GetBool("ataqueBarril"));
        Player.Run(0.04f);
        Assert.True(Anim(cinco).GetBool("ataqueBarril"));
        Assert.Equal(-1.5f, cinco.rigidbody2D.velocity.x);
        Assert.Equal(4, Anim(cinco).GetInteger("vidaAnim"));
        barril.SetActive(false);
        Player.Run(0.02f);
        Assert.False(Anim(cinco).GetBool("ataqueBarril"));
    }

    [Fact]
    public void TheMatchMessagesKillFlingOrRemoveEveryZombie()
    {
        // Six zombies at x 5: the special power removes the first five within 0.5 s, while
        // ZombieFour lasts until between 0.5 and 1.02 s.
        MonoBehaviour[] zs = tipos.Concat(new[] { typeof(ZombieFour) }).Select(t => Active(Zombi(t, 5, 1))).ToArray();
        Player.Run(0.02f);
        Post("magiaEspecial");
        Player.Run(0.5f);
        Assert.True(zs.Take(5).All(z => z == null));
        Assert.True(zs[5] != null);
        Player.Run(0.52f);
        Assert.True(zs[5] == null);

        // Spread at x 0 to 5 and hit by a bomb with payload 2.5: only the ones at x 3 and 4 fly
        // right, the first three still move left with rotation freed, and all are gone 0.5 s
        // later.
        zs = tipos.Concat(new[] { typeof(ZombieFour) }).Select((t, i) => Active(Zombi(t, i, 1))).ToArray();
        Player.Run(0.02f);
        Post("aplicarBombaZombies", 2.5f);
        Player.Run(0.02f);
        Assert.Equal(new[] { false, false, false, true, true, false }, zs.Select(z => z != null && z.rigidbody2D.velocity.x > 0));
        Assert.True(zs.Take(3).All(z => z.rigidbody2D.velocity.x < 0 && !z.rigidbody2D.fixedAngle));
        Player.Run(0.5f);
        Assert.True(zs.All(z => z == null));

        zs = tipos.Select(t => Active(Zombi(t))).ToArray();
        Player.Run(0.02f);
        // The end message removes each zombie within one step.
        Post("acabarPartida");
        Player.Run(0.02f);
        Assert.True(zs.All(z => z == null));
    }

    [Fact]
    public void MoneyDropsOneTimeInItsLuck()
    {
        Puntuacion hud = Hud();
        // Forty ZombieZero with the default luck die to the special power; at 10 per coin the
        // total lands between 4 and 12 coins, repeatable because HostTest fixes the random seed.
        for (int i = 0; i < 40; i++) Active(Zombi<ZombieZero>());
        Player.Run(0.02f);
        Post("magiaEspecial");
        Player.Run(0.4f);
        Assert.InRange(int.Parse(hud.dineroText.text.Substring(1)), 40, 120);
    }
}

public class RisingZombieTests : MatchTest
{
    [Fact]
    public void FallenZombiesRiseSevenSecondsLaterOnceAndDieBelowOne()
    {
        // ZombieFour at x 5 and the riser at x 8, both killed by one hit.
        ZombieFour cuatro = Active(Zombi<ZombieFour>(5, 1));
        ZombieResucitador resu = Active(Zombi<ZombieResucitador>(8, 1));
        GameObject impacto = Impacto(cuatro).gameObject;
        Player.Run(0.02f);
        Golpe(cuatro, Perdigon);
        Golpe(resu, BalaFusil);
        Player.Run(0.1f);
        // Both stop; ZombieFour turns off its collider and impact point and goes kinematic, the
        // riser frees its rotation.
        Assert.Equal(new[] { 0f, 0f }, new[] { cuatro.rigidbody2D.velocity.x, resu.rigidbody2D.velocity.x });
        Assert.True(!cuatro.collider2D.enabled && !impacto.activeSelf && cuatro.rigidbody2D.isKinematic && !resu.rigidbody2D.fixedAngle);
        // Until about 7 s nothing rises; by 8 s ZombieFour is flagged and the riser tilted about
        // −43°; by 9 s the riser stands at about −1°, walks at −0.75 with rotation fixed, and
        // ZombieFour follows 0.1 s later at −0.5 with its body restored and vidaAnim 4.
        Player.Run(6.86f);
        Assert.False(Anim(cuatro).GetBool("resucitar"));
        Assert.Equal(Quaternion.identity, resu.transform.rotation);
        Player.Run(1.0f);
        Assert.True(Anim(cuatro).GetBool("resucitar"));
        Assert.InRange(Angle(resu.transform.rotation.z, resu.transform.rotation.w), -45, -41);
        Player.Run(1.0f);
        Assert.InRange(Angle(resu.transform.rotation.z, resu.transform.rotation.w), -1.01f, -0.99f);
        Assert.Equal(-0.75f, resu.rigidbody2D.velocity.x);
        Assert.True(resu.rigidbody2D.fixedAngle);
        Assert.Equal(0f, cuatro.rigidbody2D.velocity.x);
        Player.Run(0.1f);
        Assert.Equal(-0.5f, cuatro.rigidbody2D.velocity.x);
        Assert.True(cuatro.collider2D.enabled && impacto.activeSelf && !cuatro.rigidbody2D.isKinematic);
        Assert.Equal(4, Anim(cuatro).GetInteger("vidaAnim"));
        // A risen ZombieFour ignores one plain bullet and the special power only lowers vidaAnim
        // to 2; one more hit each then removes both, so rising happens once.
        Golpe(cuatro, Bala);
        Player.Run(0.1f);
        Assert.Equal(-0.5f, cuatro.rigidbody2D.velocity.x);
        Post("magiaEspecial");
        Player.Run(0.1f);
        Assert.Equal(2, Anim(cuatro).GetInteger("vidaAnim"));
        Golpe(cuatro, Bala);
        Golpe(resu, BalaFranco);
        Player.Run(0.02f);
        Assert.True(cuatro == null && resu == null);
    }
}

public class ShootingTests : MatchTest
{
    [Fact]
    public void AWallShootsUntilEmptyAndOnlyItsSoldierReloadsIt()
    {
        // Two walls share the alerts; wall 1 is shot once, so its 5 rounds later show that
        // reloading floor 0 leaves it alone.
        GameObject[] alertas = Alertas();
        paredDisparo p0 = Pared(0, alertas), p1 = Pared(1, alertas);
        Soldado2D s0 = Soldado(0);
        Soldado(1);
        Player.Run(0.02f);
        p1.gameObject.SendMessage("OnMouseDown");
        // Six shots count wall 0 down from 5 to 0, each with sound; seven bullets exist (six plus
        // wall 1's), only alert 0 is lit, and a seventh click is silent.
        for (int i = 5; i >= 0; i--)
        {
            p0.audio.Stop();
            p0.gameObject.SendMessage("OnMouseDown");
            Assert.True(p0.audio.isPlaying);
            Assert.Equal(i, p0.numeroDeBalas);
        }
        Assert.Equal(7, Cuantos("municion"));
        Assert.Equal(new[] { true, false, false, false }, alertas.Select(a => a.activeSelf));
        p0.audio.Stop();
        p0.gameObject.SendMessage("OnMouseDown");
        Assert.False(p0.audio.isPlaying);
        // Tapping floor 0's button plays the soldier's sound, sets Reload and posts recargaArma=6
        // once; a second tap 0.5 s later is ignored.
        Recargar(0);
        Assert.True(s0.audio.isPlaying && s0.GetComponent<Animator>().GetBool("Reload"));
        Assert.Equal(new[] { "recargaArma=6" }, oyente.oidos);
        Player.Run(0.5f);
        Recargar(0);
        Assert.Single(oyente.oidos);
        // Rounds are still 0 at 0.9 s after the tap and 6 by 1.0 s, with the alert cleared.
        Player.Run(0.4f);
        Assert.Equal(0, p0.numeroDeBalas);
        Player.Run(0.1f);
        Assert.Equal(new[] { 6, 5 }, new[] { p0.numeroDeBalas, p1.numeroDeBalas });
        Assert.False(alertas[0].activeSelf);
    }

    [Fact]
    public void Soldier0FireButtonReloadsItsFloor()
    {
        paredDisparo p = Pared(2, Alertas());
        Soldado0 s = Active(Build<Soldado0>(typeof(AudioSource)));
        // Pixel coordinates here, not fractions: the click at (310, 110) lies 10 right of and
        // above the button corner.
        s.planta = 2; s.xRecarga = 300; s.yRecarga = 100;
        Player.Run(0.02f);
        p.gameObject.SendMessage("OnMouseDown");
        Player.Click(310, 110);
        Player.Run(1.04f);
        Assert.Equal(6, p.numeroDeBalas);
        Assert.Contains("Recarga", consola.ToString());
    }

    [Fact]
    public void BulletsFlyRightAndGoSoonAfterMeetingAnEnemy()
    {
        // An enemy body at x 0.2 on the enemy layer.
        Cuerpo(0.2f);
        var balas = new (MonoBehaviour, float, float)[] { (Build<Bala>(typeof(Rigidbody2D)), 30, 0.05f),
            (Build<BalaMetralleta>(typeof(Rigidbody2D)), 30, 0.1f), (Build<balaFranco>(typeof(Rigidbody2D)), 25, 0.2f) };
        foreach (var (b, _, _) in balas) { Poner(b, "enemigo", (LayerMask)(1 << Enemigo)); Active(b); }
        MonoBehaviour lejos = Active(Build<Bala>(typeof(Rigidbody2D)));
        lejos.transform.position = new Vector3(0, 5, 0);
        // Each bullet still exists at its listed time, flying right at its speed, and is gone 0.04
        // s later; the one at y 5, away from the body, remains.
        foreach (var (b, velocidad, espera) in balas)
        {
            Player.Run(espera - Time.time + 0.001f);
            Assert.True(b != null && b.rigidbody2D.velocity.x == velocidad);
            Player.Run(0.04f);
            Assert.True(b == null);
        }
        Assert.True(lejos != null);
    }
}

public class WeaponTests : MatchTest
{
    [Fact]
    public void APickupFromTheGeneratorArmsItsFloorForTwentySeconds()
    {
        GameObject[] alertas = Alertas();
        paredDisparo p0 = Pared(0, alertas), p1 = Pared(1, alertas);
        Soldado2D s0 = Soldado(0), s1 = Soldado(1);
        // A generator for floor 1 with the weapon bought.
        GeneradorArmas(0, 1);
        // No pickup by 12 s, one by 12.04 s, pulsing in scale and marked for floor 1.
        Player.Run(12f);
        Assert.Equal(0, Cuantos("arma"));
        Player.Run(0.04f);
        GameObject arma = GameObject.FindGameObjectWithTag("arma");
        Vector3 escala = arma.transform.localScale;
        Player.Run(0.5f);
        Assert.NotEqual(escala, arma.transform.localScale);
        Assert.Equal(1, arma.GetComponent<Revolver>().plantaArma);
        // Tapped, the pickup is gone within 0.28 s; wall 1 switches to revolver with 6 rounds and
        // its clip only 0.04 s later, and soldier 1 alone shows weapon 1.
        arma.SendMessage("OnMouseDown");
        Player.Run(0.28f);
        Assert.True(arma == null);
        Assert.Equal(0, p1.TipoDeBala);
        Player.Run(0.04f);
        Assert.Equal(new[] { 0, 1, 6 }, new[] { p0.TipoDeBala, p1.TipoDeBala, p1.numeroDeBalas });
        Assert.Same(p1.revolverSound, p1.audio.clip);
        Player.Run(0.06f);
        Assert.Equal(new[] { false, true, false, false, false }, Armas(s1));
        Assert.Equal(new[] { true, false, false, false, false }, Armas(s0));
        // Twenty seconds on, wall 1 is back to the pistol with 6 rounds and the basic weapon.
        Player.Run(20f);
        Assert.Equal(new[] { 0, 6 }, new[] { p1.TipoDeBala, p1.numeroDeBalas });
        Assert.Same(p1.pistolaSound, p1.audio.clip);
        Assert.Equal(new[] { true, false, false, false, false }, Armas(s1));
    }

    [Fact]
    public void TheGeneratorWaitsForABoughtWeaponAFreeFieldAndARunningMatch()
    {
        // With the weapon not bought, nothing appears in 16 s.
        GeneradorArmas(-1, 1);
        Player.Run(16f);
        Assert.Equal(0, Cuantos("arma"));
        // Counted from this second generator: a pickup at 12.1 s stays alone until 18 s, is gone
        // by 19 s, and another appears by 20.1 s; after the end message a tap on it arms nothing
        // and no more appear.
        GeneradorArmas(0, 1);
        Player.Run(12.1f);
        GameObject primera = GameObject.FindGameObjectWithTag("arma");
        Player.Run(5.9f);
        Assert.Equal(new[] { primera }, GameObject.FindGameObjectsWithTag("arma"));
        Player.Run(1f);
        Assert.Equal(0, Cuantos("arma"));
        Player.Run(1.1f);
        GameObject segunda = GameObject.FindGameObjectWithTag("arma");
        Post("acabarPartida");
        segunda.SendMessage("OnMouseDown");
        Player.Run(10f);
        Assert.Equal(0, Cuantos("arma"));
    }

    [Fact]
    public void EachWeaponHasItsRoundsSoundAndPaceAndOnePickupInBetweenKeepsItsTime()
    {
        paredDisparo p = Pared(2, Alertas());
        Soldado2D s = Soldado(2);
        Animator anim = s.GetComponent<Animator>();
        Type[] tipos = { typeof(Revolver), typeof(Escopeta), typeof(Fusil), typeof(Francotirador) };
        AudioClip[] sonidos = { p.revolverSound, p.escopetaSound, p.rifleSound, p.francoSound };
        int[] balas = { 6, 5, 6, 6 };
        float primera = 0, segunda = 0;
        // For n = 1 to 4, a pickup of that type assigned to floor 2 sets TipoDeBala n with rounds
        // 6, 5, 6, 6, its clip and weapon child n.
        for (int n = 1; n <= 4; n++)
        {
            GameObject arma = Active(Recogida(tipos[n - 1]).transform).gameObject;
            Player.Run(0.02f);
            Post("asignarPlantaAArma", 2);
            arma.SendMessage("OnMouseDown");
            if (n == 1) primera = Time.time; else if (n == 2) segunda = Time.time;
            Player.Run(0.4f);
            Assert.Equal(new[] { n, balas[n - 1] }, new[] { p.TipoDeBala, p.numeroDeBalas });
            Assert.Same(sonidos[n - 1], p.audio.clip);
            Assert.True(Armas(s)[n]);
            // Two quick shots: the shotgun and sniper (n 2 and 4) fire once and show Reload, e.g.
            // 5 − 1 = 4; the others fire twice.
            anim.SetBool("Reload", false);
            p.gameObject.SendMessage("OnMouseDown");
            p.gameObject.SendMessage("OnMouseDown");
            bool pausa = n == 2 || n == 4;
            Assert.Equal(balas[n - 1] - (pausa ? 1 : 2), p.numeroDeBalas);
            Assert.Equal(pausa, anim.GetBool("Reload"));
            Player.Run(1.02f);
        }
        // The first pickup's 20 s pass with the sniper still in place; type 0 and the basic weapon
        // only return 20.5 s after the second pickup.
        Player.Run(primera + 20.5f - Time.time);
        Assert.Equal(4, p.TipoDeBala);
        Assert.True(Armas(s)[4]);
        Player.Run(segunda + 20.5f - Time.time);
        Assert.Equal(0, p.TipoDeBala);
        Assert.Equal(new[] { true, false, false, false, false }, Armas(s));
    }

    [Fact]
    public void Soldier0ShowsTheShotgunOrRifleOnItsFloorThenThePistol()
    {
        Soldado0 s = Build<Soldado0>(typeof(SpriteRenderer), typeof(AudioSource));
        s.planta = 3; s.xRecarga = 700;
        s.soldadoderechapistola = new Sprite(); s.soldadoderechaescopeta = new Sprite(); s.soldadoderechafusil = new Sprite();
        SpriteRenderer sprite = Active(s).GetComponent<SpriteRenderer>();
        Player.Run(0.02f);
        // On floor 3, weapon 1 shows the shotgun sprite and 2 the rifle, each back to the pistol
        // after 20 s; a check for floor 0 leaves the pistol.
        foreach (var (n, esperado) in new[] { (1, s.soldadoderechaescopeta), (2, s.soldadoderechafusil) })
        {
            Post("ArmaEspecial", n);
            Post("ComprobarArmaYPlanta", 3);
            Player.Run(0.2f);
            Assert.Same(esperado, sprite.sprite);
            Player.Run(20f);
            Assert.Same(s.soldadoderechapistola, sprite.sprite);
        }
        Post("ArmaEspecial", 1);
        Post("ComprobarArmaYPlanta", 0);
        Player.Run(0.2f);
        Assert.Same(s.soldadoderechapistola, sprite.sprite);
    }
}

public class FacadeTests : MatchTest
{
    [Fact]
    public void FiveButtonsFireWithTheirAnglesAndTheLauncherThrowsAGrenadeThatExplodes()
    {
        fachParedBalas f = Build<fachParedBalas>(typeof(AudioSource));
        f.generadorBalas = Obj("canon");
        BombaMano bomba = Prefab<BombaMano>("granada", "granada", typeof(Rigidbody2D));
        bomba.rigidbody2D.isKinematic = true;
        bomba.enemigo = 1 << Enemigo;
        bomba.suelo = 1 << Suelo;
        bomba.Explosion = Prefab<Explosion>("explosion", "explosion").gameObject;
        f.municion = new[] { BalaPrefab(), BalaPrefab(), BalaPrefab(), null, bomba.gameObject };
        f.escopetaSound = new AudioClip(); f.rifleSound = new AudioClip(); f.lanzaGranadas = new AudioClip();
        Active(f);
        Player.Run(0.02f);
        // Five buttons at x fractions 0.15 + 0.18k give these angles; the sixth tap wraps to the
        // first button, counting rounds 5 down to 0.
        float[] angulos = { -100, -50, -30, -20, -15 };
        for (int i = 0; i < 6; i++)
        {
            TapRun(0.15f + 0.18f * (i % 5), 0.9f);
            Assert.Equal(angulos[i % 5], f.anguloDisparo);
            Assert.Equal(5 - i, f.numeroDeBalas);
        }
        // With no rounds left the tap doesn't fire and the angle stays at −100.
        TapRun(0.35f, 0.9f);
        Assert.Equal(-100, f.anguloDisparo);
        // A reload posted for floor 0 refills to 6 within 0.32 s.
        Post("recargaArma", 6);
        Post("comprobadorPlanta", 0);
        Player.Run(0.32f);
        Assert.Equal(6, f.numeroDeBalas);
        // Shotgun, rifle and launcher (1, 2, 4) bring 5, 6, 6 rounds and their clips; two taps
        // spend 1 for the shotgun and 2 otherwise, and the shotgun gets an extra second.
        foreach (var (n, balas, sonido) in new[] { (1, 5, f.escopetaSound), (2, 6, f.rifleSound), (4, 6, f.lanzaGranadas) })
        {
            Post("ArmaEspecial", n);
            Post("ComprobarArmaYPlanta", 0);
            Player.Run(0.32f);
            Assert.Equal(new[] { n, balas }, new[] { f.TipoDeBala, f.numeroDeBalas });
            Assert.Same(sonido, f.audio.clip);
            TapRun(0.35f, 0.9f);
            TapRun(0.35f, 0.9f);
            Assert.Equal(balas - (n == 1 ? 1 : 2), f.numeroDeBalas);
            Player.Run(n == 1 ? 1 : 0);
        }
        Player.Run(0.1f);
        // Two grenades, off kinematic, drifting left at −0.5 and rotated.
        BombaMano[] granadas = GameObject.FindGameObjectsWithTag("granada").Select(g => g.GetComponent<BombaMano>()).ToArray();
        Assert.Equal(2, granadas.Length);
        Assert.True(granadas.All(g => !g.rigidbody2D.isKinematic && g.rigidbody2D.velocity.x == -0.5f && !g.transform.rotation.Equals(Quaternion.identity)));
        // Ground 0.3 above each grenade and an enemy on the first: both explode within 0.04 s into
        // two "explosion(Clone)" objects that post no bomb and last between 1.44 and 1.52 s.
        foreach (BombaMano g in granadas) Cuerpo(g.transform.position.x, g.transform.position.y + 0.3f, Suelo);
        Cuerpo(granadas[0].transform.position.x, granadas[0].transform.position.y);
        Player.Run(0.04f);
        Assert.True(granadas.All(g => g == null));
        Assert.Equal(2, Cuantos("explosion"));
        GameObject explosion = GameObject.FindGameObjectWithTag("explosion");
        Assert.Equal("explosion(Clone)", explosion.name);
        Assert.DoesNotContain(oyente.oidos, o => o.StartsWith("aplicarBombaZombies"));
        Player.Run(1.44f);
        Assert.True(explosion != null);
        Player.Run(0.08f);
        Assert.Equal(0, Cuantos("explosion"));
        // Nineteen seconds later the facade is back to weapon 0.
        Player.Run(19f);
        Assert.Equal(0, f.TipoDeBala);
    }

    [Fact]
    public void TheBigExplosionFlingsTheZombiesFromItsPlace()
    {
        Explosion e = Build<Explosion>();
        e.name = "explosion";
        e.transform.position = new Vector3(3, 1, 0);
        Active(e);
        Player.Run(0.02f);
        // The explosion at (3, 1) posts a bomb with payload 3, then is removed between 2.48 and
        // 2.52 s.
        Assert.Contains("aplicarBombaZombies=3", oyente.oidos);
        Player.Run(2.46f);
        Assert.True(e != null);
        Player.Run(0.04f);
        Assert.True(e == null);
    }
}

public class SpecialPowerTests : MatchTest
{
    /// <summary>
    /// Counts the special-power posts in the listener.
    /// </summary>
    static int Magias(Oyente o) { return o.oidos.Count(n => n == "magiaEspecial"); }

    [Fact]
    public void TheFullBarFiresTheRayAndFillsAgainUntilTheMatchEnds()
    {
        BotonMagia b = Boton(0);
        // At 44.4 s the bar isn't full, so the tap shows nothing; the button's particles appear
        // 0.4 s later.
        Player.Run(44.4f);
        TapRun(0.7f, 0.85f);
        Assert.False(b.planoLuz.activeSelf || b.particulasBoton.activeSelf);
        Player.Run(0.4f);
        Assert.True(b.particulasBoton.activeSelf);
        Quaternion giro = b.particulasBoton.transform.rotation;
        // Firing shows the light, hides the particles and turns them.
        TapRun(0.7f, 0.85f);
        Assert.True(b.planoLuz.activeSelf);
        Assert.False(b.particulasBoton.activeSelf || giro.Equals(b.particulasBoton.transform.rotation));
        // The ray appears between 2.64 and 2.68 s after firing with one special-power post, and
        // hides 0.78 s later with its x scale below 1.
        Player.Run(2.62f);
        Assert.False(b.rayoMoyano.activeSelf);
        Player.Run(0.04f);
        Assert.True(b.rayoMoyano.activeSelf);
        Assert.Equal(1, Magias(oyente));
        Player.Run(0.78f);
        Assert.False(b.rayoMoyano.activeSelf);
        Assert.True(b.rayoMoyano.transform.localScale.x < 1);
        // Turned back on by hand, it hides again with its fixed scale.
        b.rayoMoyano.SetActive(true);
        Player.Run(2.76f);
        Assert.False(b.rayoMoyano.activeSelf);
        Assert.Equal(new Vector3(0.4f, 1.259877f, 0.8223071f), b.rayoMoyano.transform.localScale);
        // A tap right after firing does nothing; after refilling, the end message blocks firing.
        TapRun(0.7f, 0.85f);
        Assert.Equal(1, Magias(oyente));
        Player.Run(44.5f);
        Post("acabarPartida");
        TapRun(0.7f, 0.85f, 3f);
        Assert.Equal(1, Magias(oyente));
    }

    [Fact]
    public void TheHelicopterFliesShootsAndGoes()
    {
        Boton(1);
        Player.Run(45f);
        TapRun(0.7f, 0.85f);
        GameObject heli = GameObject.FindGameObjectWithTag("heli");
        // The helicopter starts at a fixed point; posts follow at 4.42, 4.48, 6.24, 8.00 and 9.76
        // s, so Math.Min(i, 4) gives counts 0, 1, 2, 3, 4, then still 4 after 2 more seconds.
        Assert.Equal(new Vector3(-20.26f, 1.1f, -13.91f), heli.transform.position);
        float[] magias = { 4.42f, 0.06f, 1.76f, 1.76f, 1.76f, 2f };
        for (int i = 0; i < 6; i++) { Player.Run(magias[i]); Assert.Equal(Math.Min(i, 4), Magias(oyente)); }
    }

    [Fact]
    public void TheHelicopterItself()
    {
        Helicoptero heli = Active(Build<Helicoptero>(typeof(Rigidbody2D), typeof(AudioSource)));
        heli.balasParticulas = Obj("balas");
        heli.balasParticulas.SetActive(false);
        heli.miniExplosiones = Prefab<disparoHelicoptero>("mini", "mini").gameObject;
        int[] minis = { 0, 3, 5, 5, 0 };
        float[] cuando = { 4.5f, 5f, 7f, 10.5f, 11.6f };
        Player.Run(2.9f);
        // Speed 5 at 2.9 s, 1.5 by 3.1 s; the mini-explosion counts are checked at the listed
        // times, and it is removed between 14.5 and 14.6 s.
        Assert.Equal(5f, heli.rigidbody2D.velocity.x);
        Player.Run(0.2f);
        Assert.Equal(1.5f, heli.rigidbody2D.velocity.x);
        for (int i = 0; i < 5; i++) { Player.Run(cuando[i] - Time.time); Assert.Equal(minis[i], Cuantos("mini")); }
        Assert.True(heli.balasParticulas.activeSelf);
        Player.Run(14.5f - Time.time);
        Assert.True(heli != null);
        Player.Run(0.1f);
        Assert.True(heli == null);
    }

    [Fact]
    public void TheExplosionsShowOneAfterAnotherTwice()
    {
        // Phases 2 and 3 each get a fresh button, destroyed at the end so the next one is alone;
        // posts are counted from antes.
        foreach (int fase in new[] { 2, 3 })
        {
            BotonMagia b = Boton(fase);
            Player.Run(45f);
            int antes = Magias(oyente);
            TapRun(0.7f, 0.85f);
            // Explosion 1 shows first; by 0.6 s the other two follow with two posts, and a second
            // later all three are hidden.
            Assert.Equal(new[] { true, false, false }, new[] { b.explosion1.activeSelf, b.explosion2.activeSelf, b.explosion3.activeSelf });
            Player.Run(0.6f);
            Assert.True(b.explosion2.activeSelf && b.explosion3.activeSelf);
            Assert.Equal(antes + 2, Magias(oyente));
            Player.Run(1f);
            Assert.False(b.explosion1.activeSelf || b.explosion2.activeSelf || b.explosion3.activeSelf);
            UnityEngine.Object.Destroy(b.gameObject);
        }
    }
}

public class BarricadeInnocentTests : MatchTest
{
    [Fact]
    public void TheBarricadeWearsDownUnderEnemiesAndSoundsAtItsThresholds()
    {
        Barril b = null;
        // Endurance for upgrade levels 0 to 5; each level builds a new barricade and the last,
        // 275, is kept.
        int[] aguante = { 50, 75, 125, 175, 225, 275 };
        for (int nivel = 0; nivel < 6; nivel++)
        {
            EstadoJuego.estadoJuego.mejoraEstadoBarril = nivel;
            b = Active(Build<Barril>(typeof(AudioSource)));
            Player.Run(0.02f);
            Assert.Equal(aguante[nivel], b.aguanteBarril);
        }
        // Contact with an untagged object doesn't wear it.
        b.gameObject.SendMessage("OnCollisionStay2D", new Collision2D(Obj("amigo")));
        Assert.Equal(275, b.aguanteBarril);
        List<int> sonidos = new List<int>();
        int pasos = 0;
        // One enemy contact per step until the barricade is gone, recording the endurance whenever
        // its sound plays: the readings fall 50 apart, from 224 to 24, and it lasts 276 steps.
        for (Collision2D zombi = new Collision2D(Cuerpo(0)); b != null; pasos++, Player.Run(0.02f))
        {
            b.gameObject.SendMessage("OnCollisionStay2D", zombi);
            if (b.audio.isPlaying) { sonidos.Add(b.aguanteBarril); b.audio.Stop(); }
        }
        Assert.Equal(new[] { 224, 174, 124, 74, 24 }, sonidos);
        Assert.Equal(276, pasos);
    }

    [Fact]
    public void InnocentsComeAfterTheGraceWalkAndFallWhenShot()
    {
        Inocentes();
        // None by 7 s, one by 7.1 s.
        Player.Run(7f);
        Assert.Equal(0, Cuantos("inocente"));
        Player.Run(0.1f);
        Inocente uno = GameObject.FindGameObjectWithTag("inocente").GetComponent<Inocente>();
        Collision2D bala = new Collision2D(Obj("bala")), soldado = new Collision2D(Obj("soldado"));
        bala.gameObject.tag = "municion";
        soldado.gameObject.tag = "soldado";
        // One bullet doesn't kill: it still walks at −2 with no post.
        uno.gameObject.SendMessage("OnCollisionEnter2D", bala);
        Player.Run(0.8f);
        Assert.Equal(-2f, uno.rigidbody2D.velocity.x);
        Assert.Empty(oyente.oidos);
        // Two more do: a fallen-friend post, the death sound, a kinematic body with collider off
        // and zero speed, and the dead flag; it is removed between 3.42 and 3.52 s.
        uno.gameObject.SendMessage("OnCollisionEnter2D", bala);
        uno.gameObject.SendMessage("OnCollisionEnter2D", bala);
        Player.Run(0.02f);
        Assert.Equal(new[] { "soldadoAmigoCaido" }, oyente.oidos);
        Assert.True(uno.inocenteDead.isPlaying && uno.rigidbody2D.isKinematic && !uno.collider2D.enabled);
        Assert.Equal(0f, uno.rigidbody2D.velocity.x);
        Assert.True(uno.inocenteXXX.GetComponent<Animator>().GetBool("inocenteMuerto"));
        Player.Run(3.4f);
        Assert.True(uno != null);
        Player.Run(0.1f);
        Assert.True(uno == null);
        GameObject dos = GameObject.FindGameObjectWithTag("inocente");
        // A soldier's touch removes the next innocent within one step.
        dos.SendMessage("OnCollisionEnter2D", soldado);
        Player.Run(0.02f);
        Assert.True(dos == null);
        // After the end, the innocents present stay the same for 10 s.
        Post("acabarPartida");
        GameObject[] quedan = GameObject.FindGameObjectsWithTag("inocente");
        Player.Run(10f);
        Assert.Equal(quedan, GameObject.FindGameObjectsWithTag("inocente"));
    }
}

public class SoldierTests : MatchTest
{
    [Fact]
    public void ATurnedSoldierIsReplacedOnItsFloorOnly()
    {
        Soldado2D s0 = Soldado(0), s1 = Soldado(1);
        s0.gameObject.AddComponent<putoError>().plantaFallo = 0;
        s1.gameObject.AddComponent<putoError>().plantaFallo = 1;
        // Only soldier 1 is turned, 180° about y.
        s1.transform.rotation = Quaternion.Euler(0, 180, 0);
        Soldado2D nuevo = Prefab<Soldado2D>("nuevo", "soldado", typeof(Animator), typeof(AudioSource));
        foreach (int planta in new[] { 0, 1 })
        {
            crearSoldados c = Build<crearSoldados>();
            c.numeroPlanta = planta; c.soldado = nuevo.gameObject; c.transform.position = new Vector3(3, planta, 0);
            Active(c);
        }
        // Nothing by 0.1 s; by 0.14 s only floor 1 reports and loses its soldier, and by 0.34 s a
        // new one stands at floor 1's creator, (3, 1, 0).
        Player.Run(0.1f);
        Assert.Empty(oyente.oidos);
        Player.Run(0.04f);
        Assert.Equal(new[] { "falloAPK=1" }, oyente.oidos);
        Assert.True(s1 == null && s0 != null);
        Player.Run(0.2f);
        GameObject[] soldados = GameObject.FindGameObjectsWithTag("soldado");
        Assert.Equal(2, soldados.Length);
        Assert.Equal(new Vector3(3, 1, 0), soldados[1].transform.position);
    }

    [Fact]
    public void AnEnemyTouchingASoldierEndsTheMatchOrPausesTheGame()
    {
        Soldado2D s = Soldado(0);
        Soldado0 s0 = Build<Soldado0>(typeof(AudioSource));
        s0.xRecarga = 700;
        Active(s0);
        Player.Run(0.02f);
        Collision2D zombi = new Collision2D(Cuerpo(0));
        // An untagged contact does nothing; an enemy contact ends the match, after which a reload
        // tap posts nothing.
        s.gameObject.SendMessage("OnCollisionStay2D", new Collision2D(Obj("amigo")));
        Assert.Empty(oyente.oidos);
        s.gameObject.SendMessage("OnCollisionStay2D", zombi);
        Assert.Equal(new[] { "acabarPartida" }, oyente.oidos);
        Recargar(0);
        Assert.Single(oyente.oidos);
        // Soldado0 instead writes to the console.
        s0.gameObject.SendMessage("OnCollisionStay2D", zombi);
        Assert.Contains("prueba game over", consola.ToString());
        Assert.Contains("Debug.Break", consola.ToString());
    }

    [Fact]
    public void MoneyPaysRisesSpinsAndGoes()
    {
        Puntuacion hud = Hud();
        Player.Run(0.02f);
        Dinero d = Active(Build<Dinero>(typeof(Rigidbody2D)));
        // Worth 15, it adds $15 within one step, rises to about y 1 and turns within a second, and
        // is removed between 1.48 and 1.52 s.
        d.valorMonetario = 15;
        Player.Run(0.02f);
        Assert.Equal("$15", hud.dineroText.text);
        Player.Run(1f);
        Assert.InRange(d.transform.position.y, 0.98f, 1.02f);
        Assert.NotEqual(Quaternion.identity, d.transform.rotation);
        Player.Run(0.46f);
        Assert.True(d != null);
        Player.Run(0.04f);
        Assert.True(d == null);
    }
}

public class SceneryTests : MatchTest
{
    [Fact]
    public void TheSceneryMovesWithinItsBoundsAndGoesInTime()
    {
        Transform admiracion = Active(Build<AdmiracionMovimiento>()).transform, hierba = Active(Build<HierbaViento>()).transform;
        // Only the arrow named ArrowRed pulses; the other keeps scale 1.
        FlechasHow roja = Build<FlechasHow>(), otra = Active(Build<FlechasHow>());
        roja.name = "ArrowRed";
        Active(roja);
        Transform lampara = Active(Build<Lampara>(typeof(AudioSource), typeof(Light))).transform;
        LamparaFuego fuego = Build<LamparaFuego>(typeof(Light));
        fuego.minIntensity = 0.2f; fuego.maxIntensity = 0.6f;
        ScrollParallax fondo = Build<ScrollParallax>(typeof(Renderer));
        fondo.velocidadScroll = 0.1f;
        QuitarFachada cae = Active(Build<QuitarFachada>(typeof(AudioSource), typeof(Rigidbody2D))), sale = Build<QuitarFachada>(typeof(AudioSource), typeof(Rigidbody2D));
        sale.exclusor = 1;
        ExplicacionFugaz fugaz = Build<ExplicacionFugaz>(typeof(Rigidbody2D));
        GameObject[] partes = Enumerable.Range(0, 6).Select(i => { GameObject p = Obj(); p.AddComponent<Rigidbody2D>(); return p; }).ToArray();
        fugaz.dedo1 = partes[0]; fugaz.dedo2 = partes[1]; fugaz.texto1 = partes[2]; fugaz.texto2 = partes[3]; fugaz.texto3 = partes[4]; fugaz.texto4 = partes[5];
        foreach (MonoBehaviour m in new MonoBehaviour[] { fuego, fondo, sale, fugaz }) Active(m);
        GameObject destructor = Active(Build<Destructor>()).gameObject, intruso = Obj();
        destructor.SendMessage("OnTriggerEnter2D", intruso.AddComponent<Collider2D>());
        // Over 1000 steps of 0.02 s, min and max of five values are tracked: admiration scale, red
        // arrow scale, grass z angle, lamp x angle and fire intensity; limites holds the min
        // range, then the max range, e.g. grass between −8 and −1 degrees.
        float[] min = { 9, 9, 9, 999, 9 }, max = { 0, 0, -99, 0, 0 };
        var hitos = new List<string>();
        for (int i = 0; i < 1000; i++)
        {
            Player.Run(0.02f);
            float[] v = { admiracion.localScale.x, roja.transform.localScale.x, Angle(hierba.rotation.z, hierba.rotation.w), Angle(lampara.rotation.x, lampara.rotation.w), fuego.light.intensity };
            for (int k = 0; k < 5; k++) { min[k] = Math.Min(min[k], v[k]); max[k] = Math.Max(max[k], v[k]); }
            // Step 100 reads the falling facade's sound and three speeds; steps 224 to 315 show
            // the falling facade gone first, between steps 224 and 226, the sliding one between
            // 256 and 258, then the hint between 313 and 315.
            if (i == 100) hitos.Add(cae.audio.isPlaying + " " + sale.rigidbody2D.velocity.x + " " + fugaz.dedo1.rigidbody2D.velocity.x + " " + fugaz.rigidbody2D.velocity.x);
            if (i == 256) hitos.Add(fugaz.dedo2.rigidbody2D.velocity.x + " " + fugaz.texto4.rigidbody2D.velocity.x);
            if (i == 224 || i == 226 || i == 256 || i == 258 || i == 313 || i == 315) hitos.Add((cae != null) + " " + (sale != null) + " " + (fugaz != null));
        }
        float[][] limites = { new[] { 0.19f, 0.2f, 0.29f, 0.31f }, new[] { 0.58f, 0.6f, 0.83f, 0.87f }, new[] { -8.01f, -7.99f, -1.01f, -0.99f },
            new[] { 49.9f, 50.1f, 129.9f, 130.1f }, new[] { 0.2f, 0.35f, 0.45f, 0.6f } };
        for (int k = 0; k < 5; k++) { Assert.InRange(min[k], limites[k][0], limites[k][1]); Assert.InRange(max[k], limites[k][2], limites[k][3]); }
        Assert.Equal(new Vector3(1, 1, 1), otra.transform.localScale);
        Assert.InRange(fondo.renderer.material.mainTextureOffset.x, Time.time * 0.1f - 0.001f, Time.time * 0.1f + 0.001f);
        Assert.Equal(new[] { "True -1.85 2 3.5", "True True True", "False True True", "-3 -3", "False True True", "False False True", "False False True", "False False False" }, hitos);
        // The destructor removed the object that entered it, and the falling facade has tipped.
        Assert.True(intruso == null);
        Assert.True(cae.transform.rotation.x != 0);
        // With numeroWaveLabScience at 3, a new hint removes itself within one step.
        EstadoJuego.estadoJuego.numeroWaveLabScience = 3;
        fugaz = Build<ExplicacionFugaz>(typeof(Rigidbody2D));
        fugaz.dedo1 = partes[0]; fugaz.dedo2 = partes[1];
        Active(fugaz);
        Player.Run(0.02f);
        Assert.True(fugaz == null);
    }
}

public class WholeMatchTests : MatchTest
{
    [Fact]
    public void AMatchFromTheSceneToTheGameOverScreenWithTheRunSaved()
    {
        // Starts with 100 money; the zombie template at x 9 is repeated 13 times with 3 s spawn
        // times.
        EstadoJuego.estadoJuego.estadoDinero = 100;
        Puntuacion hud = Hud();
        ActualizarValoresGameOver fin = PanelGameOver(hud);
        Oleadas(hud, Enumerable.Repeat(Zombi<ZombieZero>(9, 1).gameObject, 13).ToArray(), Enumerable.Repeat(3f, 17).ToArray());
        GameObject[] alertas = Alertas();
        paredDisparo[] paredes = Enumerable.Range(0, 4).Select(i => Pared(i, alertas)).ToArray();
        Soldado2D[] soldados = Enumerable.Range(0, 4).Select(Soldado).ToArray();
        Active(Build<Barril>(typeof(AudioSource)));
        GeneradorArmas(0, 2);
        Inocentes();
        Boton(0);
        Player.Run(5.1f);
        ZombieZero zombi = GameObject.FindGameObjectWithTag("enemigo").GetComponent<ZombieZero>();
        // Twice: the wall's cannon is moved onto the zombie's impact point, fired, and the zombie
        // gets a trigger contact with its own collider; two pistol hits remove it within 0.4 s.
        for (int i = 0; i < 2; i++)
        {
            paredes[0].generadorBalas.transform.position = Impacto(zombi).position;
            paredes[0].gameObject.SendMessage("OnMouseDown");
            zombi.gameObject.SendMessage("OnTriggerEnter2D", zombi.collider2D);
        }
        Player.Run(0.4f);
        Assert.True(zombi == null);
        // At 12.6 s the floor-2 pickup is tapped and floor 0 reloaded: walls 0, 1 and 3 hold 6
        // pistol rounds, wall 2 six revolver rounds, and soldier 2 shows weapon 1.
        Player.Run(12.6f - Time.time);
        GameObject.FindGameObjectWithTag("arma").SendMessage("OnMouseDown");
        Recargar(0);
        Player.Run(1.04f);
        Assert.Equal(new[] { 0, 0, 1, 0 }, paredes.Select(p => p.numeroDeBalas == 6 ? p.TipoDeBala : -1));
        Assert.True(soldados[2].firstWeapon.activeSelf);
        Collision2D bala = new Collision2D(Obj("bala"));
        bala.gameObject.tag = "municion";
        foreach (GameObject inocente in GameObject.FindGameObjectsWithTag("inocente").Take(3)) inocente.SendMessage("OnCollisionEnter2D", bala);
        Player.Run(0.02f);
        Assert.Equal(0, Cuantos("enemigo"));
        Assert.True(fin.gameObject.activeSelf);
        Assert.Equal(new[] { "I", "I", "100" }, new[] { fin.ValueWave.text, fin.ValueMax.text, fin.valueMoney.text });
        Player.Run(10f);
        Assert.Equal(0, Cuantos("enemigo"));
        // A fresh load from the save folder returns 100 money and wave 1.
        Player.Clear();
        EstadoJuego estado = Estado();
        Assert.Equal(new[] { 100, 1 }, new[] { estado.estadoDinero, estado.numeroWaveLabScience });
    }
}
