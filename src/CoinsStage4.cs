/*
 * Tracks nine collectible coins across three scenes and stores whether each has been taken in
 * static flags, so the flags survive scene loads. On Start, only the block whose name matches the
 * active scene runs. For each of its three coins, that block either hides the coin and shows its
 * matching object, or does the reverse. When the player touches a coin, the coin object's own tag
 * picks one of nine coroutines. That coroutine plays feedback and adds one to the coin count on
 * ui. Half a second later it hides the coin, sets the coin's flag and calls ui.Guardar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CoinsStage4 : MonoBehaviour
{
    /// <summary>
    /// Start fetches the Animator, AudioSource and BoxCollider2D from this same GameObject, so the
    /// coroutines need all three to be present here.
    /// </summary>
    private Animator animator;
    private AudioSource audiomoneda;
    private BoxCollider2D box;
    /// <summary>
    /// Must be assigned in the Inspector, because every coroutine adds to its monedas field and
    /// then calls its Guardar method.
    /// </summary>
    public UIManager ui;

    /// <summary>
    /// These fields are static, so every instance shares them and they keep their values across
    /// scene changes while the program runs. A true flag makes Start hide that coin on later loads
    /// of Torre 4-1.
    /// </summary>
    public static bool moneda141;
    public static bool moneda241;
    public static bool moneda341;
    /// <summary>
    /// The coin objects placed in the Torre 4-1 level. Below them are the objects that are switched
    /// on once the matching coin is taken.
    /// </summary>
    public GameObject Moneda141;
    public GameObject Moneda241;
    public GameObject Moneda341;
    public GameObject monedainterfaz141;
    public GameObject monedainterfaz241;
    public GameObject monedainterfaz341;

    /// <summary>
    /// Same pattern as the fields above, read only when Torre 4-2 is the active scene.
    /// </summary>
    public static bool moneda142;
    public static bool moneda242;
    public static bool moneda342;
    public GameObject Moneda142;
    public GameObject Moneda242;
    public GameObject Moneda342;
    public GameObject monedainterfaz142;
    public GameObject monedainterfaz242;
    public GameObject monedainterfaz342;

    /// <summary>
    /// Same pattern again, read only when Torre 4-3 is the active scene.
    /// </summary>
    public static bool moneda143;
    public static bool moneda243;
    public static bool moneda343;
    public GameObject Moneda143;
    public GameObject Moneda243;
    public GameObject Moneda343;
    public GameObject monedainterfaz143;
    public GameObject monedainterfaz243;
    public GameObject monedainterfaz343;
    // Start is called before the first frame update
    void Start()
    {
        audiomoneda = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();
        box = GetComponent<BoxCollider2D>();
        // In a scene that matches none of the three names, no coin or shown object is touched, so
        // that scene's references are never read.
        Scene scene = SceneManager.GetActiveScene();
        // Every instance that reaches this block reads the same static flags, so several instances
        // in one scene all set the same visibility.
        if(scene.name == "Torre 4-1")
        {
            // Example: the player takes the first coin and Torre 4-1 loads again. moneda141 is
            // still true, so the coin stays hidden and its matching object is shown from the
            // start.
            if (moneda141)
            {
                Moneda141.gameObject.SetActive(false);
                monedainterfaz141.gameObject.SetActive(true);
            }
            else
            {
                Moneda141.gameObject.SetActive(true);
                monedainterfaz141.gameObject.SetActive(false);
            }

            if (moneda241)
            {
                Moneda241.gameObject.SetActive(false);
                monedainterfaz241.gameObject.SetActive(true);
            }
            else
            {
                Moneda241.gameObject.SetActive(true);
                monedainterfaz241.gameObject.SetActive(false);
            }

            if (moneda341)
            {
                Moneda341.gameObject.SetActive(false);
                monedainterfaz341.gameObject.SetActive(true);
            }
            else
            {
                Moneda341.gameObject.SetActive(true);
                monedainterfaz341.gameObject.SetActive(false);
            }
        }

        // Torre 4-2 handles its own three flags in the same way.
        if(scene.name == "Torre 4-2")
        {
            if (moneda142)
            {
                Moneda142.gameObject.SetActive(false);
                monedainterfaz142.gameObject.SetActive(true);
            }
            else
            {
                Moneda142.gameObject.SetActive(true);
                monedainterfaz142.gameObject.SetActive(false);
            }

            if (moneda242)
            {
                Moneda242.gameObject.SetActive(false);
                monedainterfaz242.gameObject.SetActive(true);
            }
            else
            {
                Moneda242.gameObject.SetActive(true);
                monedainterfaz242.gameObject.SetActive(false);
            }

            if (moneda342)
            {
                Moneda342.gameObject.SetActive(false);
                monedainterfaz342.gameObject.SetActive(true);
            }
            else
            {
                Moneda342.gameObject.SetActive(true);
                monedainterfaz342.gameObject.SetActive(false);
            }
        }

        // Torre 4-3 handles its last three flags in the same way.
        if(scene.name == "Torre 4-3")
        {
            if (moneda143)
            {
                Moneda143.gameObject.SetActive(false);
                monedainterfaz143.gameObject.SetActive(true);
            }
            else
            {
                Moneda143.gameObject.SetActive(true);
                monedainterfaz143.gameObject.SetActive(false);
            }

            if (moneda243)
            {
                Moneda243.gameObject.SetActive(false);
                monedainterfaz243.gameObject.SetActive(true);
            }
            else
            {
                Moneda243.gameObject.SetActive(true);
                monedainterfaz243.gameObject.SetActive(false);
            }

            if (moneda343)
            {
                Moneda343.gameObject.SetActive(false);
                monedainterfaz343.gameObject.SetActive(true);
            }
            else
            {
                Moneda343.gameObject.SetActive(true);
                monedainterfaz343.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Only a collider tagged Player counts. This object's own tag then picks the coroutine, so an
    /// object tagged with none of the nine names ignores the player.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {

        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda141")
        {
            // The coroutine disables this object's BoxCollider2D in its first steps, so later
            // contacts cannot start the same coin again.
            StartCoroutine(Coin141());
        }

        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda241")
        {
            StartCoroutine(Coin241());
        }

        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda341")
        {
            StartCoroutine(Coin341());
        }


        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda142")
        {
            StartCoroutine(Coin142());
        }

        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda242")
        {
            StartCoroutine(Coin242());
        }

        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda342")
        {
            StartCoroutine(Coin342());
        }


        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda143")
        {
            StartCoroutine(Coin143());
        }

        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda243")
        {
            StartCoroutine(Coin243());
        }

        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda343")
        {
            StartCoroutine(Coin343());
        }


    }

    /// <summary>
    /// Order matters here. The collider is disabled and the count raised right away, while the coin
    /// is hidden and its flag set only after the wait.
    /// </summary>
    IEnumerator Coin141()
    {
        animator.SetTrigger("Moneda");
        // Turning off the collider stops further OnTriggerEnter2D calls on this object while the
        // animation plays.
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz141.gameObject.SetActive(true);
        // Example: if ui.monedas is 2 when the player touches this coin, it becomes 3.
        ui.monedas = ui.monedas + 1;
        // Gives the Moneda trigger animation and the sound half a second to play before the coin
        // disappears.
        yield return new WaitForSeconds(0.5f);
        Moneda141.gameObject.SetActive(false);
        // Setting the flag makes Start hide this coin the next time Torre 4-1 loads.
        moneda141 = true;
        // Saving comes last, after both the count and the flag have been updated.
        ui.Guardar();
    }

    /// <summary>
    /// Same steps as Coin141, applied to the second Torre 4-1 coin and moneda241.
    /// </summary>
    IEnumerator Coin241()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz241.gameObject.SetActive(true);
        ui.monedas = ui.monedas + 1;
        yield return new WaitForSeconds(0.5f);
        Moneda241.gameObject.SetActive(false);
        moneda241 = true;
        ui.Guardar();
    }

    /// <summary>
    /// Same steps, applied to the third Torre 4-1 coin and moneda341.
    /// </summary>
    IEnumerator Coin341()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz341.gameObject.SetActive(true);
        ui.monedas = ui.monedas + 1;
        yield return new WaitForSeconds(0.5f);
        Moneda341.gameObject.SetActive(false);
        moneda341 = true;
        ui.Guardar();
    }


    /// <summary>
    /// Same steps, applied to the first Torre 4-2 coin and moneda142.
    /// </summary>
    IEnumerator Coin142()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz142.gameObject.SetActive(true);
        ui.monedas = ui.monedas + 1;
        yield return new WaitForSeconds(0.5f);
        Moneda142.gameObject.SetActive(false);
        moneda142 = true;
        ui.Guardar();
    }

    /// <summary>
    /// Same steps, applied to the second Torre 4-2 coin and moneda242.
    /// </summary>
    IEnumerator Coin242()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz242.gameObject.SetActive(true);
        ui.monedas = ui.monedas + 1;
        yield return new WaitForSeconds(0.5f);
        Moneda242.gameObject.SetActive(false);
        moneda242 = true;
        ui.Guardar();
    }

    /// <summary>
    /// Same steps, applied to the third Torre 4-2 coin and moneda342.
    /// </summary>
    IEnumerator Coin342()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz342.gameObject.SetActive(true);
        ui.monedas = ui.monedas + 1;
        yield return new WaitForSeconds(0.5f);
        Moneda342.gameObject.SetActive(false);
        moneda342 = true;
        ui.Guardar();
    }


    /// <summary>
    /// Same steps, applied to the first Torre 4-3 coin and moneda143.
    /// </summary>
    IEnumerator Coin143()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz143.gameObject.SetActive(true);
        ui.monedas = ui.monedas + 1;
        yield return new WaitForSeconds(0.5f);
        Moneda143.gameObject.SetActive(false);
        moneda143 = true;
        ui.Guardar();
    }

    /// <summary>
    /// Same steps, applied to the second Torre 4-3 coin and moneda243.
    /// </summary>
    IEnumerator Coin243()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz243.gameObject.SetActive(true);
        ui.monedas = ui.monedas + 1;
        yield return new WaitForSeconds(0.5f);
        Moneda243.gameObject.SetActive(false);
        moneda243 = true;
        ui.Guardar();
    }

    /// <summary>
    /// Same steps, applied to the third Torre 4-3 coin and moneda343.
    /// </summary>
    IEnumerator Coin343()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz343.gameObject.SetActive(true);
        ui.monedas = ui.monedas + 1;
        yield return new WaitForSeconds(0.5f);
        Moneda343.gameObject.SetActive(false);
        moneda343 = true;
        ui.Guardar();
    }
}
