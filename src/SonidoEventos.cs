using UnityEngine;

public class SonidoEventos : MonoBehaviour {
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Replaces whatever clip was set on this object's AudioSource and plays it from the start.
    /// </summary>
    public void ReproducirSonido(AudioClip sonido) {
        GetComponent<AudioSource>().clip = sonido;
        GetComponent<AudioSource>().Play();
    }

}
