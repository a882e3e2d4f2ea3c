/*
 * Keeps one AudioManager alive across scene loads, reachable through the static instance, and
 * plays sounds by name on AudioSources chosen by name. PlayClip finds the Sound whose Nombre
 * matches, copies its Volumen, Loop and Clip onto each AudioSource in sources whose GameObject
 * name matches, and starts it.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{

    [Header("Audio Sources")]
    public AudioSource[] sources;

    [Header("Sonidos")]
    public Sound[] sounds;
    /// <summary>
    /// Other classes call AudioManager.instance.PlayClip, so this is null until an AudioManager's
    /// Awake has run.
    /// </summary>
    public static AudioManager instance;

    

    public void Awake()
    {
        // Permitir que los sonidos se mantengan a traves de las secenas
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);

        
    }

    
    /// <summary>
    /// Metodo para reproducir clips de sonido
    /// </summary>
    public void PlayClip(string nombre, string source)
    {

        // Array.Find returns the first match, so if two sounds share a Nombre only the earlier one
        // ever plays.
        Sound sound = System.Array.Find(sounds, Sound => Sound.Nombre == nombre);
        if (sound == null) { Debug.LogWarning("Sonido " + nombre + " no encontrado."); return; }


        // If no source name matches, nothing plays and no warning is logged; setting the clip and
        // calling Play restarts that source from the beginning.
        for (int i = 0; i < sources.Length; i++)
        {
            

                if (sources[i].name == source)
                {
                    
                    AudioSource audioSource = sources[i];
                    audioSource.volume = sound.Volumen;
                    audioSource.loop = sound.Loop;
                    audioSource.clip = sound.Clip;
                    audioSource.Play();
                               
                }
        }
    }
}
