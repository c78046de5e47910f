using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene transition: waits out the fade, then loads the scene.
/// </summary>
public class Fading : MonoBehaviour
{
    // Duracion del fundido en segundos
    public float _TiempoFade = 1f;

    public IEnumerator _LoadScene(int Escena, bool _Opcion)
    {
        yield return new WaitForSeconds(_TiempoFade);
        SceneManager.LoadScene(Escena);
    }
}
