/*
 * Drives the game through Juego as a player would. Each test calls Jugar, which starts in the
 * menu, picks an outfit and waits for the game scene, then sends commands and runs virtual frames.
 * Pulsar runs frames one at a time until a challenge button is up and the Reto armature is at a
 * wanted frame, and only then presses. Presses therefore land on exact frames. Assertions read the
 * last animation names, timeScale, the buttons' activeSelf and the script's diana count.
 */
using System;
using DragonBones;
using UnityEngine;
using Xunit;

// The game run as the example runs it: scenes built by Juego, virtual time, presses as typed commands.
public class JuegoTests
{
    /// <summary>
    /// Runs 120 frames after choosing; the cast throws if Juego.Script is not yet the game scene's
    /// PSPrincipal.
    /// </summary>
    static PSPrincipal Jugar(int vestimenta)
    {
        Juego.Iniciar();
        Juego.Comando("_StartGame " + vestimenta);
        Juego.Esperar(2);
        return (PSPrincipal)Juego.Script;
    }

    // Runs frames until a challenge is up with the Reto marker on a frame that the test wants, then presses.
    static void Pulsar(PSPrincipal p, Func<float, bool> frameBuscado)
    {
        // The condition is checked before each frame, so a challenge already at a wanted frame is
        // pressed at once. The limit is 1000 frames, about 16.7 s.
        for (int i = 0; !((p.ButtonHit_it.activeSelf || p.ButtonFinish.activeSelf) && frameBuscado(p._GetframeActual(p._DBReto))); i++)
        {
            Assert.True(i < 1000, "no challenge at a wanted frame");
            PlayerLoop.RunFrame(Juego.Frame);
        }
        Juego.Comando("_VerifdicarReto");
    }

    /// <summary>
    /// The Reto frames that these tests count as perfect hits form two three-frame windows, 15 to
    /// 17 and 47 to 49.
    /// </summary>
    static bool Perfecto(float f) => (f >= 15 && f <= 17) || (f >= 47 && f <= 49);

    [Fact]
    public void ElegirVestimenta_CargaElJuegoEnSuIdle()
    {
        var p = Jugar(2);

        Assert.Equal(1, Juego.Escena);
        Assert.Equal("2_Idle", p.DBMain.animation.lastAnimationName);
        Assert.Null(p._DBReto.animation.lastAnimationState);
        Assert.Null(p.DBtermometro.animation.lastAnimationState);
        Assert.True(p._DBReto.HasEventListener(EventObject.FRAME_EVENT));
        Assert.True(p.DBtermometro.HasEventListener(EventObject.FRAME_EVENT));
        Assert.True(p.ButtonIniciar.activeSelf);
    }

    [Fact]
    public void IniciarJuego_OcultaElBotonYEmpiezaElBaile()
    {
        var p = Jugar(1);
        Juego.Comando("_IniciarJuego");

        Assert.False(p.ButtonIniciar.activeSelf);
        Assert.Equal("1_Start", p.DBMain.animation.lastAnimationName);
        Assert.Equal("TermometroFase1", p.DBtermometro.animation.lastAnimationName);
    }

    [Fact]
    public void FinFase1_MuestraElRetoYUnGolpePerfectoAvanza()
    {
        var p = Jugar(2);
        Juego.Comando("_IniciarJuego");
        Juego.Esperar(2.1);

        Assert.True(p.ButtonHit_it.activeSelf);
        Assert.Equal("Loop", p._DBReto.animation.lastAnimationName);
        Pulsar(p, Perfecto);
        Assert.False(p.ButtonHit_it.activeSelf);
        Assert.Equal("2_Marcador1", p.DBMain.animation.lastAnimationName);
        Assert.Equal(1, p.diana);
    }

    [Fact]
    public void TresGolpesPerfectos_SubenElTermometroYTerminanEnFinal2()
    {
        var p = Jugar(2);
        Juego.Comando("_IniciarJuego");
        Pulsar(p, Perfecto);
        Juego.Esperar(0.1);
        Assert.Equal("TermometroFase2", p.DBtermometro.animation.lastAnimationName);
        Pulsar(p, Perfecto);
        Juego.Esperar(0.1);
        Assert.Equal("TermometroFase3", p.DBtermometro.animation.lastAnimationName);
        Juego.Esperar(1.5);
        Assert.True(p.ButtonFinish.activeSelf);
        Assert.False(p.ButtonHit_it.activeSelf);
        // By the last challenge the Reto marker plays three times as fast, so its windows pass in
        // a third of the time.
        Assert.Equal(3f, p._DBReto.animation.timeScale);
        Pulsar(p, Perfecto);

        Assert.Equal("2_Marcador3_Final2", p.DBMain.animation.lastAnimationName);
        Assert.Equal(3, p.diana);
        Assert.False(p.ButtonPlayAgain.activeSelf);
        Juego.Esperar(2.1);
        Assert.True(p.ButtonPlayAgain.activeSelf);
    }

    [Fact]
    public void JugarDeNuevoYMenu_GuardanLaVestimentaConUnSoloGlobalControl()
    {
        Jugar(2);
        var global = GlobalControl.Instance;
        Juego.Comando("_PlayAgain");
        // 1.1 s is just past the 1 s that Fading waits by default before it loads a scene.
        Juego.Esperar(1.1);
        Assert.Equal("2_Idle", ((PSPrincipal)Juego.Script).DBMain.animation.lastAnimationName);

        Juego.Comando("_IRMenu");
        Juego.Esperar(1.1);
        Assert.Equal(2, Juego.Escena);
        // The instance is the same after returning to the menu because the copy made by rebuilding
        // scene 2 destroyed itself in Awake.
        Assert.Same(global, GlobalControl.Instance);
        Assert.Equal(2, GlobalControl.Instance._Vestimenta);

        Juego.Comando("_StartGame 1");
        Juego.Esperar(1.1);
        Assert.Equal("1_Idle", ((PSPrincipal)Juego.Script).DBMain.animation.lastAnimationName);
    }

    [Fact]
    public void PulsarAntesDeIniciarOSinReto_NoHaceNada()
    {
        var p = Jugar(2);
        Juego.Comando("_VerifdicarReto");
        Juego.Esperar(2.5);
        Assert.Equal("2_Idle", p.DBMain.animation.lastAnimationName);
        Assert.False(p.ButtonPlayAgain.activeSelf);

        Juego.Comando("_IniciarJuego");
        Juego.Comando("_VerifdicarReto");
        Juego.Esperar(2.1);
        Assert.Equal("2_Start", p.DBMain.animation.lastAnimationName);
        Assert.True(p.ButtonHit_it.activeSelf);
        Assert.False(p.ButtonPlayAgain.activeSelf);
    }

    [Fact]
    public void UltimoRetoDentroDeLaVentanaSinPerfecto_DaFinal1()
    {
        var p = Jugar(1);
        Juego.Comando("_IniciarJuego");
        Pulsar(p, Perfecto);
        Pulsar(p, Perfecto);
        // A press at frames 18 to 21 misses both perfect windows, so the third hit is not counted
        // and diana stays 2.
        Pulsar(p, f => f >= 18 && f <= 21);

        Assert.Equal("1_Marcador3_Final1", p.DBMain.animation.lastAnimationName);
        Assert.Equal(2, p.diana);
    }

    [Fact]
    public void Fallo_MuestraJugarDeNuevoTrasDosSegundos()
    {
        var p = Jugar(2);
        Juego.Comando("_IniciarJuego");
        // Frames 25 to 40 lie outside both perfect windows, and the test expects a miss that
        // leaves the dancer in 2_Start.
        Pulsar(p, f => f >= 25 && f <= 40);

        Assert.Equal("2_Start", p.DBMain.animation.lastAnimationName);
        // After 114 frames the button is still hidden; after 12 more, 126 in all, it shows.
        Juego.Esperar(1.9);
        Assert.False(p.ButtonPlayAgain.activeSelf);
        Juego.Esperar(0.2);
        Assert.True(p.ButtonPlayAgain.activeSelf);
    }
}
