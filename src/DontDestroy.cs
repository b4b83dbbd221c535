/*
 * Keeps this object alive across scene loads and destroys the music object when another instance
 * already exists. It then removes itself as soon as any scene named in Update becomes active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroy : MonoBehaviour
{
    public GameObject music;
    private void Awake()
    {
        // The AudioSource is fetched from this same GameObject, so this GameObject is the one
        // marked to persist.
        DontDestroyOnLoad(GetComponent<AudioSource>().gameObject);

        // A count above one means another instance of this type exists.
        if(FindObjectsOfType(GetType()).Length > 1)
        {
            print("repetido");
            Destroy(music.gameObject);
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        Scene scene = SceneManager.GetActiveScene();
        string nombreNivel = scene.name;
        // Checked on every frame.
        if(nombreNivel == "Pantalla Título" || nombreNivel == "Torre 1-1" || nombreNivel == "Torre 1-2" || nombreNivel == "Torre 1-3" || nombreNivel == "Torre 1-4" || nombreNivel == "Boss Sierra" || nombreNivel == "Torre 2-1" || nombreNivel == "Torre 2-2" || nombreNivel == "Torre 2-3" || nombreNivel == "Torre 2-4" || nombreNivel == "Boss Nieve" || nombreNivel == "Torre 3-1" || nombreNivel == "Torre 3-2" || nombreNivel == "Torre 3-3" || nombreNivel == "Torre 3-4" || nombreNivel == "Boss Lava" || nombreNivel == "Torre 4-1" || nombreNivel == "Torre 4-2" || nombreNivel == "Torre 4-3" || nombreNivel == "Torre 4-4" || nombreNivel == "Boss Doctor")
        {
            Destroy(this.gameObject);

        }



    }


}
