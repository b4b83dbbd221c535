/*
 * When any collider first enters this trigger, the scene object named Grupo swaps snow visuals by
 * hiding child nieve1 and showing nieve2.
 */
using UnityEngine;

public class Grupo : MonoBehaviour
{

    GameObject grupo;

    Transform nieve1;
    Transform nieve2;

    BoxCollider2D box;

    void Start()
    {
        grupo = GameObject.Find("Grupo");

        nieve1 = grupo.transform.Find("nieve1");
        nieve2 = grupo.transform.Find("nieve2");

        box = GetComponent<BoxCollider2D>();
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        nieve1.gameObject.SetActive(false);
        nieve2.gameObject.SetActive(true);
        // Disabling the collider keeps later entries from firing the swap again.
        box.enabled = false;

    }

}
