using UnityEngine;

/// <summary>
/// Clase donde se guarda la informacion de cada sonido para luego reproducir un clip
/// </summary>
[System.Serializable]
public class Sound
{
    public string Nombre;
    public AudioClip Clip;
    [Range(0f, 1f)]
    public float Volumen;
    /// <summary>
    /// When Loop is true, the source keeps playing the clip until it is given another.
    /// </summary>
    public bool Loop;

}
