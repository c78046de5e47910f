/*
 * Runs a three-round timing minigame using three DragonBones armatures: a character, a challenge
 * meter and a thermometer. Start fills a table of animations keyed by outfit×100 plus an offset,
 * plays the idle clip, and sends every armature's frame events to one handler. Named events arm a
 * challenge at speed 1, 2 or 3. A press stops the meter and reads its frame. A hit window advances
 * the round, and a narrower centre window adds to diana. A miss waits two seconds, then shows the
 * play-again button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DragonBones;

public class PSPrincipal : MonoBehaviour
{
    #region Variables
    public UnityArmatureComponent DBtermometro;
    public UnityArmatureComponent _DBReto;
    public UnityArmatureComponent DBMain;
    public GameObject ButtonIniciar, ButtonHit_it, ButtonFinish, ButtonPlayAgain;

    /// <summary>
    /// Filled in Start. _BusacarAni scans it in order by _Indice, so when indices repeat, the first
    /// active entry wins.
    /// </summary>
    public List<_DBAnimacion> _ListAni;

    /// <summary>
    /// Counts presses that land in the narrow centre window. Only exactly 3 selects offset 59 at
    /// the end.
    /// </summary>
    public int diana = 0;
    public float FrameActual = 0;
    /// <summary>
    /// _InicioJuego blocks scoring until _IniciarJuego runs. _RetoActivo lets each armed challenge
    /// be scored once.
    /// </summary>
    private bool _InicioJuego = false, _RetoActivo = false;
    private float VelocidadRetoActual = 0;

    //Tipo de vestiemnta
    public int _Vestimenta;
    /// <summary>
    /// Current round, 1 to 3. It is a float compared with whole numbers and advances only on a hit.
    /// </summary>
    private float indiceRetoActual = 1;
    #endregion

    // Use this for initialization
    void Start()
    {
        // The outfit is scaled so that adding an offset gives an index. For example, outfit 2 plus
        // 54 gives 254, which is 2_Idle.
        _Vestimenta = GlobalControl.Instance._Vestimenta*100;
        // Every character entry shares this position and scale. Offsets 51 to 60 run in the same
        // order for each outfit: Fase1–3, Idle, Marcador1–3, Final1, Final2, Start.
        Vector2 PosTempChica1 = new Vector2(609.3f, 330.1f);
        Vector2 ScalePsSpecial = new Vector2(1.2f, 1.2f);
        //Tipo de ropa 1
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Fase1", 1, 151, true, PosTempChica1,1,ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Fase2", 1, 152, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Fase3", 1, 153, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Idle", 1, 154, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Marcador1", 1, 155, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Marcador2", 1, 156, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Marcador3", 1, 157, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Marcador3_Final1", 1, 158, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Marcador3_Final2", 1, 159, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "1_Start", 1, 160, true, PosTempChica1, 1, ScalePsSpecial));

        //Tipo de ropa 2
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Fase1", 1, 251, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Fase2", 1, 252, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Fase3", 1, 253, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Idle", 1, 254, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Marcador1", 1, 255, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Marcador2", 1, 256, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Marcador3", 1, 257, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Marcador3_Final1", 1, 258, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Marcador3_Final2", 1, 259, true, PosTempChica1, 1, ScalePsSpecial));
        _ListAni.Add(new _DBAnimacion("Chica1", "Cheer", "Chica1", "2_Start", 1, 260, true, PosTempChica1, 1, ScalePsSpecial));
        //Animaciones Retos
        _ListAni.Add(new _DBAnimacion("UI", "Minijuego2", "Reto", "Loop", 1, 4, true, new Vector2(82.1f, 318.9f), 2, new Vector2(0.9f, 0.9f)));
        // Indices below 51 never collide with the outfit-scaled character entries.
        _ListAni.Add(new _DBAnimacion("UI", "Minijuego2", "Reto", "No loop", 1, 5, true, new Vector2(82.1f, 318.9f), 2, new Vector2(0.9f, 0.9f)));
        //Animacioes Termometro
        _ListAni.Add(new _DBAnimacion("UI", "Minijuego2", "Termometro", "TermometroFase1", 1, 6, true, new Vector2(1189.77f, 402.4f), 2, new Vector2(0.9f, 0.9f)));
        _ListAni.Add(new _DBAnimacion("UI", "Minijuego2", "Termometro", "TermometroFase2", 1, 7, true, new Vector2(1189.77f, 402.4f), 2, new Vector2(0.9f, 0.9f)));
        _ListAni.Add(new _DBAnimacion("UI", "Minijuego2", "Termometro", "TermometroFase3", 1, 8, true, new Vector2(1189.77f, 402.4f), 2, new Vector2(0.9f, 0.9f)));
        _ListAni.Add(new _DBAnimacion("UI", "Minijuego2", "Termometro", "TermometroMarcador1", 1, 9, true, new Vector2(1189.77f, 402.4f), 2, new Vector2(0.9f, 0.9f)));
        _ListAni.Add(new _DBAnimacion("UI", "Minijuego2", "Termometro", "TermometroMarcador2", 1, 10, true, new Vector2(1189.77f, 402.4f), 2, new Vector2(0.9f, 0.9f)));
        _ListAni.Add(new _DBAnimacion("UI", "Minijuego2", "Termometro", "TermometroMarcador3", 1, 11, true, new Vector2(1189.77f, 402.4f), 2, new Vector2(0.9f, 0.9f)));

        // Offset 54 is the idle clip. An index with no active entry makes _BusacarAni return null,
        // and this dereference then throws.
        DBMain.animation.Play(_BusacarAni(_Vestimenta + 54)._Animacion);
        // All three armatures share this handler, so the same event name from any of them triggers
        // the same action.
        DBMain.AddEventListener(EventObject.FRAME_EVENT, _animationEventHandler);

        // The meter and thermometer begin stopped. They play only once a challenge is armed or the
        // game starts.
        _DBReto.animation.Stop();
        _DBReto.AddEventListener(EventObject.FRAME_EVENT, _animationEventHandler);

        DBtermometro.animation.Stop();
        DBtermometro.AddEventListener(EventObject.FRAME_EVENT, _animationEventHandler);
    }

    /// <summary>
    /// Linear search that returns the first entry with this index that is also active. Inactive
    /// matches are skipped, and null means none was found.
    /// </summary>
    public _DBAnimacion _BusacarAni(int IndiceAnimacion)
    {
        foreach (_DBAnimacion i in _ListAni)
        {
            if (i._Indice == IndiceAnimacion)
            {
                if (i._Activo)
                    return i;
            }
        }
        return null;
    }

    /// <summary>
    /// Dispatches on the event name only and ignores type. Each check is independent, and names
    /// that match none do nothing.
    /// </summary>
    public void _animationEventHandler(string type, EventObject eventObject)
    {
        if (eventObject.name == "FinFase1")
        {
            _ActivarReto(1f);
        }
        if (eventObject.name == "FinFase2")
        {
            _ActivarReto(2f);
        }
        if (eventObject.name == "FinFase3")
        {
            _ActivarReto(3f);
        }
        if (eventObject.name == "Fin")
        {
            _MostrarButtonFinish();
        }
        if (eventObject.name == "IniciaFace2")
        {
            _termometroIniciaFace2();
        }
        if (eventObject.name == "IniciaFace3")
        {
            _termometroIniciaFace3();
        }
    }

    /// <summary>
    /// Unlocks scoring, hides the start button, resumes the thermometer and plays offset 60, the
    /// Start clip.
    /// </summary>
    public void _IniciarJuego()
    {
        _InicioJuego = true;
        ButtonIniciar.SetActive(false);
        DBtermometro.animation.Play();
        DBMain.animation.Play(_BusacarAni(_Vestimenta + 60)._Animacion);
    }

    /// <summary>
    /// Arms one press. Finish replaces Hit on round 3. The meter restarts with timeScale set to the
    /// speed, so later rounds sweep the frame windows faster.
    /// </summary>
    public void _ActivarReto(float Velocidad)
    {
        VelocidadRetoActual = Velocidad;
        _RetoActivo = true;
        if (indiceRetoActual == 3)
        {
            ButtonFinish.SetActive(true);
        }
        else
        {
            ButtonHit_it.SetActive(true);
        }
        _DBReto.animation.Play();
        _DBReto.animation.timeScale = Velocidad;
    }

    public void _PlayAgain()
    {
        // Reloads scene 1 through the Fading component on the object named EscenaTransition. If
        // Find returns null, GetComponent throws.
        StartCoroutine(GameObject.Find("EscenaTransition").GetComponent<Fading>()._LoadScene(1, false));
    }

    public void _IRMenu()
    {
        // Same transition, to scene 2.
        StartCoroutine(GameObject.Find("EscenaTransition").GetComponent<Fading>()._LoadScene(2, false));
    }

    /// <summary>
    /// Shows the play-again button two seconds after a miss.
    /// </summary>
    IEnumerator esperar()
    {
        yield return new WaitForSeconds(2f);
        _MostrarButtonFinish();
    }

    //Evento cuando el termometro pasa de fase 1 a 2
    public void _termometroIniciaFace2()
    {
        DBtermometro.animation.Play("TermometroFase2");
    }
    //Evento cuando el termometro pasa de fase 2 a 3
    public void _termometroIniciaFace3()
    {
        DBtermometro.animation.Play("TermometroFase3");
    }

    /// <summary>
    /// Converts the last state's time into a frame. The rate is frameCount/duration, so 60 frames
    /// over 2 s gives 30 fps and 0.5 s gives frame 15.
    /// </summary>
    public float _GetframeActual(UnityArmatureComponent obj)
    {
        AnimationData currAnimationData = obj.animation.animations[obj.animation.lastAnimationName];
        float animationFrameRate = currAnimationData.frameCount / currAnimationData.duration;
        float frame = obj.animation.lastAnimationState.currentTime * animationFrameRate;
        return frame;
    }

    public void _VerifdicarReto()
    {
        // Presses are ignored before the game starts or when no challenge is armed. Clearing
        // _RetoActivo first turns repeat presses into no-ops.
        if (_InicioJuego)
        {
            if (_RetoActivo)
            {
                _RetoActivo = false;
                ButtonHit_it.SetActive(false);
                ButtonFinish.SetActive(false);
                // The meter is stopped, then the frame it holds is read as the press position.
                _DBReto.animation.Stop();
                var frame = _GetframeActual(_DBReto);
                // Hit windows are frames 11–21 and 43–53. For example, frame 16 hits and also
                // falls in 15–17, counting toward diana, while frame 30 misses.
                if ((frame >= 11 && frame <= 21) || (frame >= 43 && frame <= 53))
                {
                    if ((frame >= 15 && frame <= 17) || (frame >= 47 && frame <= 49))
                    {
                        diana++;
                    }

                    // A hit moves round 1→2 playing offset 55 (Marcador1) and 2→3 playing 56
                    // (Marcador2). On round 3, three centre hits play 59 (Final2), otherwise 58
                    // (Final1).
                    if (indiceRetoActual == 1)
                    {
                        indiceRetoActual = 2;
                        DBMain.animation.Play(_BusacarAni(_Vestimenta + 55)._Animacion);
                    }
                    else if (indiceRetoActual == 2)
                    {
                        indiceRetoActual = 3;
                        DBMain.animation.Play(_BusacarAni(_Vestimenta + 56)._Animacion);
                    }
                    else if (indiceRetoActual == 3)
                    {
                        if (diana == 3)
                        {
                            DBMain.animation.Play(_BusacarAni(_Vestimenta + 59)._Animacion);
                        }
                        else
                        {
                            DBMain.animation.Play(_BusacarAni(_Vestimenta + 58)._Animacion);
                        }
                    }
                }
                else
                {
                    // A miss leaves the round unchanged and only schedules the play-again button.
                    StartCoroutine(esperar());
                }
            }
        }
    }

    /// <summary>
    /// Reached from the Fin event or after a miss.
    /// </summary>
    public void _MostrarButtonFinish()
    {
        ButtonPlayAgain.SetActive(true);
    }

    /// <summary>
    /// Restarts the meter and keeps its current timeScale.
    /// </summary>
    public void _MostrarReto()
    {
        _DBReto.animation.Play();
    }

    public void _FishSyrup()
    {

    }

    private void FixedUpdate()
    {
    }
}
