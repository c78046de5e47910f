using UnityEngine;

/// <summary>
/// One entry of the animation catalogue: which DragonBones armature and animation an index plays.
/// PSPrincipal looks entries up by _Indice and plays _Animacion when _Activo.
/// </summary>
[System.Serializable]
public class _DBAnimacion
{
    public string _NombreObjeto;
    public string _NombreDatos;
    public string _Armature;
    public string _Animacion;
    public int _Veces;
    public int _Indice;
    public bool _Activo;
    public Vector2 _Posicion;
    public int _Capa;
    public Vector2 _Escala;

    public _DBAnimacion(string NombreObjeto, string NombreDatos, string Armature, string Animacion, int Veces, int Indice, bool Activo, Vector2 Posicion, int Capa, Vector2 Escala)
    {
        _NombreObjeto = NombreObjeto;
        _NombreDatos = NombreDatos;
        _Armature = Armature;
        _Animacion = Animacion;
        _Veces = Veces;
        _Indice = Indice;
        _Activo = Activo;
        _Posicion = Posicion;
        _Capa = Capa;
        _Escala = Escala;
    }
}
