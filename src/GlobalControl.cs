using UnityEngine;

/// <summary>
/// Keeps the chosen outfit across scene loads. The first copy stays; a copy that a later load of
/// the menu scene creates destroys itself.
/// </summary>
public class GlobalControl : MonoBehaviour
{
    public static GlobalControl Instance;

    //Tipo de vestimenta elegida en el submenu
    public int _Vestimenta;

    void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }
}
