using UnityEngine;

/// <summary>
/// Final boss attack: while enabled, fires a copy of the ball every tiempoDisparo seconds from the
/// boss's position and rotation.
/// </summary>
public class bossdisparo : MonoBehaviour
{
    public GameObject bola;
    public float tiempoDisparo = 2f;
    private float tiempo;

    void Update()
    {
        tiempo += Time.deltaTime;
        if (tiempo >= tiempoDisparo)
        {
            tiempo = 0;
            // The ball in the scene stays switched off as the model; each copy is switched on.
            Instantiate(bola, transform.position, transform.rotation).SetActive(true);
        }
    }
}
