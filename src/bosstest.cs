using UnityEngine;

/// <summary>
/// Final boss movement: while enabled, moves the boss up and down between alturaMinima and
/// alturaMaxima at velocidad units per second.
/// </summary>
public class bosstest : MonoBehaviour
{
    public float alturaMinima = -2f;
    public float alturaMaxima = 2f;
    public float velocidad = 2f;
    private float direccion = 1f;

    void Update()
    {
        transform.Translate(Vector3.up * direccion * velocidad * Time.deltaTime);
        if (transform.position.y >= alturaMaxima)
        {
            direccion = -1f;
        }
        if (transform.position.y <= alturaMinima)
        {
            direccion = 1f;
        }
    }
}
