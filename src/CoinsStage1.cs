/*
 * Keeps the nine coins of the Torre 1-1, 1-2 and 1-3 scenes in step with a record of which ones
 * have been taken during the session. Each coin object carries this component with its own tag. On
 * Start, every instance reads the active scene name. For that scene's three coins it hides the
 * world object and shows its interface object when the matching static flag is set, and does the
 * reverse when it is not. When the Player enters the trigger, the object's tag picks one of nine
 * coroutines that play the pickup, raise ui.monedas, then hide the coin, set the flag and call
 * ui.Guardar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Start fetches the Animator, AudioSource and BoxCollider2D from this same GameObject, so the
/// object needs all three, plus a tag matching one of the nine names checked in OnTriggerEnter2D.
/// </summary>
public class CoinsStage1 : MonoBehaviour
{
    /// <summary>
    /// These three are read only inside the pickup coroutines. If a component is missing,
    /// GetComponent leaves the field null and the coroutine throws on its first use.
    /// </summary>
    private Animator animator;
    private AudioSource audiomoneda;
    private BoxCollider2D box;
    /// <summary>
    /// Shared with the rest of the scene. Each pickup raises its monedas field at once and calls
    /// its Guardar method after the half-second wait.
    /// </summary>
    public UIManager ui;
    //monedas stage 1
    public static bool moneda111;
    /// <summary>
    /// The flags are static, so a value set by a pickup outlives scene loads for the rest of the
    /// session and is shared by every instance. They start false, so every coin shows on a first
    /// visit.
    /// </summary>
    public static bool moneda211;
    public static bool moneda311;
    /// <summary>
    /// World coin objects. Start activates each exactly when its flag is false, and its coroutine
    /// deactivates it half a second into the pickup.
    /// </summary>
    public GameObject Moneda111;
    public GameObject Moneda211;
    public GameObject Moneda311;
    /// <summary>
    /// Paired one-to-one with the coins above. Start sets each to its flag's value, while a pickup
    /// switches it on before the wait, so for half a second both the coin and this object are
    /// active.
    /// </summary>
    public GameObject monedainterfaz111;
    public GameObject monedainterfaz211;
    public GameObject monedainterfaz311;

    //monedas nivel2 stage 1
    public static bool moneda112;
    /// <summary>
    /// Same pattern for Torre 1-2: one flag, one coin object and one interface object per coin.
    /// </summary>
    public static bool moneda212;
    public static bool moneda312;
    public GameObject Moneda112;
    public GameObject Moneda212;
    public GameObject Moneda312;
    public GameObject monedainterfaz112;
    public GameObject monedainterfaz212;
    public GameObject monedainterfaz312;

    //monedas nivel3 stage 1
    public static bool moneda113;
    /// <summary>
    /// Same pattern again for Torre 1-3.
    /// </summary>
    public static bool moneda213;
    public static bool moneda313;
    public GameObject Moneda113;
    public GameObject Moneda213;
    public GameObject Moneda313;
    public GameObject monedainterfaz113;
    public GameObject monedainterfaz213;
    public GameObject monedainterfaz313;

    // Start is called before the first frame update
    void Start()
    {
        audiomoneda = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();
        box = GetComponent<BoxCollider2D>();
        //Get current scene name
        Scene currentScene = SceneManager.GetActiveScene();
        // The scene name alone decides which block runs. Any other name leaves every coin and
        // interface object in the active state the scene itself gave them.
        string sceneName = currentScene.name;

        // For example, loading Torre 1-1 with moneda111 true and the other two false hides
        // Moneda111 and shows monedainterfaz111, while Moneda211 and Moneda311 are shown and their
        // interface objects hidden.
        if (sceneName == "Torre 1-1")
        {
            // Each coin instance in the scene runs this same block. The repeated SetActive calls
            // agree with each other because they depend only on the static flags, not on which
            // coin is running them.
            if (moneda111)
            {
                Moneda111.gameObject.SetActive(false);
                monedainterfaz111.gameObject.SetActive(true);
            }
            else
            {
                Moneda111.gameObject.SetActive(true);
                monedainterfaz111.gameObject.SetActive(false);
            }

            if (moneda211)
            {
                Moneda211.gameObject.SetActive(false);
                monedainterfaz211.gameObject.SetActive(true);
            }
            else
            {
                Moneda211.gameObject.SetActive(true);
                monedainterfaz211.gameObject.SetActive(false);
            }
            if (moneda311)
            {
                Moneda311.gameObject.SetActive(false);
                monedainterfaz311.gameObject.SetActive(true);
            }
            else
            {
                Moneda311.gameObject.SetActive(true);
                monedainterfaz311.gameObject.SetActive(false);
            }
        }
        // These are separate ifs rather than else-if. A scene name can equal only one literal, so
        // at most one block runs.
        if ( sceneName == "Torre 1-2")
        {
            if (moneda112)
            {
                Moneda112.gameObject.SetActive(false);
                monedainterfaz112.gameObject.SetActive(true);
            }
            else
            {
                Moneda112.gameObject.SetActive(true);
                monedainterfaz112.gameObject.SetActive(false);
            }

            if (moneda212)
            {
                Moneda212.gameObject.SetActive(false);
                monedainterfaz212.gameObject.SetActive(true);
            }
            else
            {
                Moneda212.gameObject.SetActive(true);
                monedainterfaz212.gameObject.SetActive(false);
            }
            if (moneda312)
            {
                Moneda312.gameObject.SetActive(false);
                monedainterfaz312.gameObject.SetActive(true);
            }
            else
            {
                Moneda312.gameObject.SetActive(true);
                monedainterfaz312.gameObject.SetActive(false);
            }
        }
        // The last block, for Torre 1-3. Its checks and toggles use the x13 fields in the same way
        // as the blocks above.
        if (sceneName == "Torre 1-3")
        {
            if (moneda113)
            {
                Moneda113.gameObject.SetActive(false);
                monedainterfaz113.gameObject.SetActive(true);
            }
            else
            {
                Moneda113.gameObject.SetActive(true);
                monedainterfaz113.gameObject.SetActive(false);
            }

            if (moneda213)
            {
                Moneda213.gameObject.SetActive(false);
                monedainterfaz213.gameObject.SetActive(true);
            }
            else
            {
                Moneda213.gameObject.SetActive(true);
                monedainterfaz213.gameObject.SetActive(false);
            }
            if (moneda313)
            {
                Moneda313.gameObject.SetActive(false);
                monedainterfaz313.gameObject.SetActive(true);
            }
            else
            {
                Moneda313.gameObject.SetActive(true);
                monedainterfaz313.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Called for any collider entering this trigger. Only one tagged exactly Player passes, and
    /// this object's own tag then chooses the coroutine. Because the nine tags differ, at most one
    /// coroutine starts per entry.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {

        //Moneda nivel 1_1
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda111")
        {

            // StartCoroutine runs the body up to its first yield immediately, so the collider is
            // already disabled when this call returns. That keeps a second entry from starting a
            // second pickup of the same coin.
            StartCoroutine(Coin111());
            

        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda211")
        {

            StartCoroutine(Coin211());
            

        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda311")
        {

            StartCoroutine(Coin311());
            

        }
        //Moneda nivel 1_2
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda112")
        {

            StartCoroutine(Coin112());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda212")
        {

            StartCoroutine(Coin212());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda312")
        {

            StartCoroutine(Coin312());


        }
        //Moneda nivel 1_3
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda113")
        {

            StartCoroutine(Coin113());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda213")
        {

            StartCoroutine(Coin213());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda313")
        {

            StartCoroutine(Coin313());


        }
    }

    /// <summary>
    /// Before the yield, everything happens in the frame of the trigger: animation trigger,
    /// collider off, sound, interface object on and count plus one. After 0.5 seconds it hides the
    /// coin, sets moneda111 and calls ui.Guardar.
    /// </summary>
    IEnumerator Coin111()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz111.gameObject.SetActive(true);
        // The count is raised before the wait and the flag after it. If this object is destroyed
        // during the half second, for example by a scene change, the coroutine stops with the
        // count changed and the flag still false.
        ui.monedas++;
        // WaitForSeconds uses scaled time, so with Time.timeScale at zero the rest of the pickup
        // waits until time resumes.
        yield return new WaitForSeconds(0.5f);
        Moneda111.gameObject.SetActive(false);
        // This is what makes Start hide the coin on any later load of Torre 1-1 in the same
        // session.
        moneda111 = true;
        // It runs only after both the count and the flag have changed.
        ui.Guardar();

    }
    /// <summary>
    /// This runs the same sequence as Coin111, using the 211 coin, its interface object and its
    /// flag.
    /// </summary>
    IEnumerator Coin211()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz211.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda211.gameObject.SetActive(false);
        moneda211 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the third coin of Torre 1-1. Picking up all three in one visit runs three such
    /// coroutines and raises ui.monedas by three.
    /// </summary>
    IEnumerator Coin311()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz311.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda311.gameObject.SetActive(false);
        moneda311 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the first coin of Torre 1-2. The moneda112 flag it sets is the one Start checks
    /// when the Torre 1-2 scene loads.
    /// </summary>
    IEnumerator Coin112()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz112.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda112.gameObject.SetActive(false);
        moneda112 = true;
        ui.Guardar();

    }
    /// <summary>
    /// This is the second coin of Torre 1-2, with the same order of steps and the same 0.5-second
    /// wait.
    /// </summary>
    IEnumerator Coin212()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz212.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda212.gameObject.SetActive(false);
        moneda212 = true;
        ui.Guardar();

    }
    /// <summary>
    /// This is the third coin of Torre 1-2. The coin object stays visible during the wait, and its
    /// collider is already off.
    /// </summary>
    IEnumerator Coin312()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz312.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda312.gameObject.SetActive(false);
        moneda312 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the first coin of Torre 1-3 and sets moneda113 after the wait.
    /// </summary>
    IEnumerator Coin113()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz113.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda113.gameObject.SetActive(false);
        moneda113 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the second coin of Torre 1-3, with the same order of steps.
    /// </summary>
    IEnumerator Coin213()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz213.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda213.gameObject.SetActive(false);
        moneda213 = true;
        ui.Guardar();

    }
    /// <summary>
    /// This is the last of the nine pickups and covers the third coin of Torre 1-3.
    /// </summary>
    IEnumerator Coin313()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz313.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda313.gameObject.SetActive(false);
        moneda313 = true;
        ui.Guardar();

    }
}
