using UnityEngine;


/// <summary>
/// Camera follow, kept inside the rectangle limites.
/// </summary>
public class SeguirPersonaje : MonoBehaviour
{

    public Transform personaje;
    public Rect limites;
    /// <summary>
    /// Added to both x and y, so the camera sits up and to the right of the character by this much.
    /// </summary>
    public float separacion = 6;
    //para si esta siguiendo al personaje o no.
    public bool siguiendo = true;


    // Update is called once per frame
    void Update()
    {
        //Mantener cerca de la camara
        if (siguiendo)
        {
            //Clamp mantendra entre esos limites la variable respecto a la pos del personaje.
            transform.position = new Vector3(Mathf.Clamp(personaje.position.x + separacion, limites.xMin, limites.xMax),
                                             Mathf.Clamp(personaje.position.y + separacion, limites.yMin, limites.yMax),
                                             transform.position.z);


        }

    }

    /// <summary>
    /// Hands control from the per-frame follow to a one-off 2-second iTween glide; following is
    /// never switched back on here.
    /// </summary>
    public void CentrarenPersonaje()
    {
        siguiendo = false;//desactivamos el moveto del seguir personaje que tiene la cámara y activamos el movimiento iTween
        //Animaciones iTween, por seguir cuadro a cuadro siempre hace uno nuevo si talvez el personaje tiene que retroceder
        //de scripting, primero le decimos donde tiene que ir (this) y con que animacion lo hará (hash)
        iTween.MoveTo(this.gameObject ,iTween.Hash(
         "x", personaje.transform.position.x,
         "easeType", "easeOutExpo",//se puede buscar animaciones en easyease cheat sheet para rebote y otras animaciones, desde arriba.
         "y", personaje.transform.position.y,
         "time", 2));//velocidad del movimiento de la cámara
    }
}
