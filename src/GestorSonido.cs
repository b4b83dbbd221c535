/*
 * Plays named sound effects and looping music for the whole game through one persistent instance
 * reached via the static i. Both public methods look names up in the inspector-filled arrays
 * sonidos and musicas. Effects play as independent one-shots, while music always goes through this
 * object's single AudioSource, so only one track plays at a time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


[System.Serializable]
public class Sonido
{
    public string nombre;
    public AudioClip audio;

}
public class GestorSonido : MonoBehaviour
{
    public Sonido[] sonidos;
    public Sonido[] musicas;

    public static GestorSonido i;
    private AudioSource audioSource;

    private void Awake()
    {
        // Keeps this object across scene loads; a copy that wakes in a later scene destroys
        // itself, so the static i keeps pointing at the first instance and its music.
        if (i != null && i != this)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
        i = this;
        audioSource = GetComponent<AudioSource>();
        if(audioSource == null)
        {
            audioSource = this.gameObject.AddComponent<AudioSource>();

        }
    }

    /// <summary>
    /// Linear search that returns the clip of the first entry whose nombre matches exactly and
    /// case-sensitively, so a later duplicate name is never reached; it returns null when nothing
    /// matches, which both callers log.
    /// </summary>
    AudioClip LocalizarClip(Sonido[] coleccion, string nombre)
    {
        for (int i = 0; i < coleccion.Length; i++)
        {
            if (coleccion[i].nombre == nombre)
            {
                return coleccion[i].audio;
            }
        }
        return null;
    }

    public void ReproducirSonido(string nombre)
    {
        AudioClip clip = LocalizarClip(sonidos, nombre);
        if (clip != null)
        {
            // PlayClipAtPoint spawns its own temporary source at the world origin, so effects can
            // overlap each other and never interrupt the music.
            AudioSource.PlayClipAtPoint(clip,Vector3.zero);
        }
        else
        {
            Debug.LogError("Audio no encontrado: " + nombre);
        }

        
    }

    public void ReproducirMusica(string nombre)
    {
        AudioClip clip = LocalizarClip(musicas, nombre);
        if (clip != null)
        {
            // Calling this again with the track already playing restarts it from the beginning,
            // because the clip is reassigned and Play starts over.
            if(audioSource.isPlaying)
            {
                audioSource.Stop();
            }
            audioSource.clip=clip;
            audioSource.loop = true;
            audioSource.Play();

        }
        else
        {
            Debug.LogError("Audio no encontrado: " + nombre);
        }
        
    }

}
