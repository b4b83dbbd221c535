/*
 * Grows this object's scale by ten percent and undoes that growth on reset.
 */
using UnityEngine;


public class ReducirBoton : MonoBehaviour
{
   


    public void ReducirTamano()
    {
        transform.localScale *= 1.1f;
    } 
    public void ResetTamano()
    {
        transform.localScale /= 1.1f;
    }
}
