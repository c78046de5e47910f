/*
 * Menu handler that stores the chosen outfit and fades to scene 1.
 */
using UnityEngine;

public class PSSubmenu : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    /// <summary>
    /// The stored value is read elsewhere as _Vestimenta×100 to pick an animation set.
    /// </summary>
    public void _StartGame(int TippoRopa)
    {
        GlobalControl.Instance._Vestimenta = TippoRopa;
        StartCoroutine(GameObject.Find("EscenaTransition").GetComponent<Fading>()._LoadScene(1, false));
    }
}
