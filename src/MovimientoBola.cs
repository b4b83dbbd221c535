using UnityEngine;



/// <summary>
/// Projectile that moves at a constant speed and is destroyed 2 seconds after it appears.
/// </summary>
public class MovimientoBola : MonoBehaviour
{


    public int speed;//velocidad

    // Start is called before the first frame update
    void Start()
    {
        Invoke("Destruction", 0f);//Se lanza la función destrucción al momento
    }

    // Update is called once per frame
    void Update()
    {

        // Moves along local negative x, so its direction follows the rotation it was spawned with.
        transform.Translate(-Vector3.right * speed * Time.deltaTime);//Se mueve atrás ya que cuando esta instanciado mira hacia atrás

    }

    void Destruction()
    {
        Destroy(gameObject, 2f); //Destruye el prefab de la bola
    }
}
