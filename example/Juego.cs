// Does Unity's part for the example and the tests: builds the scene that SceneManager loads, runs
// frames of 1/60 s, and calls a public method of the scene's script as a button's OnClick does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DragonBones;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Juego
{
    /// <summary>
    /// Waits are counted in whole frames of this length, so two seconds is 120 frames.
    /// </summary>
    public const float Frame = 1f / 60f;
    public static int Escena;
    /// <summary>The scene's script: PSSubmenu in scene 2, PSPrincipal in scene 1.</summary>
    public static MonoBehaviour Script;

    /// <summary>Loads the skeleton data and starts in the outfit menu, scene 2.</summary>
    public static void Iniciar()
    {
        // Both files must load before any game scene is built, because BuildArmatureComponent
        // looks each armature name up among the data loaded here.
        foreach (var datos in new[] { "Cheer_ske.json", "Minijuego2_ske.json" })
            UnityFactory.factory.LoadDragonBonesData(Path.Combine(AppContext.BaseDirectory, "data", datos));
        // LoadScene destroys every object not kept by DontDestroyOnLoad and then calls this
        // builder, so the builder must be set before the first load.
        SceneManager.sceneBuilder = Construir;
        SceneManager.LoadScene(2);
    }

    static void Construir(int escena)
    {
        Escena = escena;
        new GameObject("EscenaTransition").AddComponent<Fading>();
        if (escena == 2)
        {
            // Every build of scene 2 makes a new GlobalControl; its Awake keeps the first instance
            // and destroys later copies, so the chosen outfit survives.
            new GameObject("GlobalControl").AddComponent<GlobalControl>();
            Script = new GameObject("Submenu").AddComponent<PSSubmenu>();
            return;
        }
        // Any index other than 2 builds the game scene. It wires three armatures to the script,
        // shows the start button, hides the other three buttons and starts an empty animation
        // list.
        var principal = new GameObject("Principal").AddComponent<PSPrincipal>();
        principal.DBMain = UnityFactory.factory.BuildArmatureComponent("Chica1");
        principal._DBReto = UnityFactory.factory.BuildArmatureComponent("Reto");
        principal.DBtermometro = UnityFactory.factory.BuildArmatureComponent("Termometro");
        principal.ButtonIniciar = new GameObject("ButtonIniciar");
        principal.ButtonHit_it = Boton("ButtonHit_it");
        principal.ButtonFinish = Boton("ButtonFinish");
        principal.ButtonPlayAgain = Boton("ButtonPlayAgain");
        principal._ListAni = new List<_DBAnimacion>();
        Script = principal;
    }

    static GameObject Boton(string nombre)
    {
        var boton = new GameObject(nombre);
        boton.SetActive(false);
        return boton;
    }

    public static void Esperar(double segundos)
    {
        // Time is rounded to whole frames: 2.1 s gives 126 frames and 0.1 s gives 6, while zero or
        // negative times run none.
        for (long i = (long)Math.Round(segundos / Frame); i > 0; i--)
            PlayerLoop.RunFrame(Frame);
    }

    /// <summary>Runs one typed command and returns what the screen shows after it.</summary>
    public static string Comando(string linea)
    {
        // A blank line only reports the screen; wait takes seconds in invariant form, as in wait
        // 1.5.
        var partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length == 0) return Pantalla();
        if (partes[0] == "wait")
            Esperar(double.Parse(partes[1], CultureInfo.InvariantCulture));
        else
        {
            // Only public methods of the script's runtime type are found, and a name with
            // overloads throws an ambiguity error.
            var metodo = Script.GetType().GetMethod(partes[0]) ?? throw new ArgumentException("no method " + partes[0]);
            // Each further word is parsed as an int and converted to its parameter's type, so
            // _StartGame 2 passes 2; Zip drops any extra words.
            var argumentos = partes.Skip(1).Zip(metodo.GetParameters(), (valor, p) => Convert.ChangeType(int.Parse(valor), p.ParameterType));
            metodo.Invoke(Script, argumentos.ToArray());
        }
        return Pantalla();
    }

    public static string Pantalla()
    {
        if (!(Script is PSPrincipal p)) return "scene " + Escena + ": outfit menu";
        // Each armature shows its name followed by - if it never played, or else its last
        // animation and what _GetframeActual gives to one decimal, as in Reto Loop 16.0.
        var armatures = new[] { p.DBMain, p._DBReto, p.DBtermometro }.Select(a => a.name + " " +
            (a.animation.lastAnimationState == null ? "-" : a.animation.lastAnimationName + " " + p._GetframeActual(a).ToString("0.0", CultureInfo.InvariantCulture)));
        var botones = new[] { p.ButtonIniciar, p.ButtonHit_it, p.ButtonFinish, p.ButtonPlayAgain }.Where(b => b.activeSelf).Select(b => b.name);
        return "scene " + Escena + " | " + string.Join(" | ", armatures) + " | buttons: " + string.Join(" ", botones) + " | diana " + p.diana;
    }
}
