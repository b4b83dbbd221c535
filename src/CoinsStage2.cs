/*
 * Handles the coins of the Torre 2-1, 2-2 and 2-3 scenes with the same flow as the first stage,
 * using its own nine static flags. Start runs on each coin object and sets visibility from those
 * flags for the active scene only. A Player entering a coin's trigger starts the coroutine chosen
 * by that coin's tag. The coroutine plays the pickup at once, raises ui.monedas, and half a second
 * later hides the coin, records it in the static flag and calls ui.Guardar. A recorded coin
 * therefore stays hidden on every later load of its scene until the process ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Every instance needs an Animator, AudioSource and BoxCollider2D on its own GameObject, because
/// the coroutines use all three through the fields set in Start.
/// </summary>
public class CoinsStage2 : MonoBehaviour
{
    /// <summary>
    /// These are filled by GetComponent in Start. The trigger handler never touches them directly;
    /// only the coroutines do.
    /// </summary>
    private Animator animator;
    private AudioSource audiomoneda;
    private BoxCollider2D box;
    /// <summary>
    /// The scene's UIManager, whose monedas field each pickup increments and whose Guardar method
    /// each pickup calls last.
    /// </summary>
    public UIManager ui;
    //monedas stage 2
    public static bool moneda121;
    /// <summary>
    /// These flags are static, so every instance of this class sees the same nine values, and the
    /// values survive scene loads. False means the coin is still to be taken and is the starting
    /// value.
    /// </summary>
    public static bool moneda221;
    public static bool moneda321;
    /// <summary>
    /// Each Start enables these when their flag is false and disables them when it is true.
    /// </summary>
    public GameObject Moneda121;
    public GameObject Moneda221;
    public GameObject Moneda321;
    /// <summary>
    /// Given the same value as their flag in Start. A pickup enables one immediately, before its
    /// coin disappears.
    /// </summary>
    public GameObject monedainterfaz121;
    public GameObject monedainterfaz221;
    public GameObject monedainterfaz321;
    //monedas stage 2-2
    public static bool moneda122;
    /// <summary>
    /// Torre 2-2 set: the flags, coin objects and interface objects follow the same one-to-one
    /// pairing.
    /// </summary>
    public static bool moneda222;
    public static bool moneda322;
    public GameObject Moneda122;
    public GameObject Moneda222;
    public GameObject Moneda322;
    public GameObject monedainterfaz122;
    public GameObject monedainterfaz222;
    public GameObject monedainterfaz322;
    //monedas stage 2-3
    public static bool moneda123;
    /// <summary>
    /// Torre 2-3 set, paired the same way.
    /// </summary>
    public static bool moneda223;
    public static bool moneda323;
    public GameObject Moneda123;
    public GameObject Moneda223;
    public GameObject Moneda323;
    public GameObject monedainterfaz123;
    public GameObject monedainterfaz223;
    public GameObject monedainterfaz323;
    
    // Start is called before the first frame update
    void Start()
    {
        audiomoneda = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();
        box = GetComponent<BoxCollider2D>();
        //Get current scene name
        Scene currentScene = SceneManager.GetActiveScene();
        // The scene name selects one of three blocks. In any other scene, Start only fetches
        // components and leaves all objects untouched.
        string sceneName = currentScene.name;
        //Stage 2-1
        if (sceneName == "Torre 2-1")
        {
            // For each coin, either it is hidden and its interface object shown, or the reverse.
            // For example, with moneda121 and moneda321 true in Torre 2-1, only Moneda221 remains
            // to collect, and two interface objects are on.
            if (moneda121)
            {
                Moneda121.gameObject.SetActive(false);
                monedainterfaz121.gameObject.SetActive(true);
            }
            else
            {
                Moneda121.gameObject.SetActive(true);
                monedainterfaz121.gameObject.SetActive(false);
            }
            
            if (moneda221)
            {
                Moneda221.gameObject.SetActive(false);
                monedainterfaz221.gameObject.SetActive(true);
            }
            else
            {
                Moneda221.gameObject.SetActive(true);
                monedainterfaz221.gameObject.SetActive(false);
            }
            if (moneda321)
            {
                Moneda321.gameObject.SetActive(false);
                monedainterfaz321.gameObject.SetActive(true);
            }
            else
            {
                Moneda321.gameObject.SetActive(true);
                monedainterfaz321.gameObject.SetActive(false);
            }
        }
        //Stage 2-2
        if (sceneName == "Torre 2-2")
        {
            if (moneda122)
            {
                Moneda122.gameObject.SetActive(false);
                monedainterfaz122.gameObject.SetActive(true);
            }
            else
            {
                Moneda122.gameObject.SetActive(true);
                monedainterfaz122.gameObject.SetActive(false);
            }

            // The result depends only on the static flag, so every coin instance running this
            // Start produces the same state.
            if (moneda222)
            {
                Moneda222.gameObject.SetActive(false);
                monedainterfaz222.gameObject.SetActive(true);
            }
            else
            {
                Moneda222.gameObject.SetActive(true);
                monedainterfaz222.gameObject.SetActive(false);
            }
            if (moneda322)
            {
                Moneda322.gameObject.SetActive(false);
                monedainterfaz322.gameObject.SetActive(true);
            }
            else
            {
                Moneda322.gameObject.SetActive(true);
                monedainterfaz322.gameObject.SetActive(false);
            }
        }
        //Stage 2-3
        if (sceneName == "Torre 2-3")
        {
            if (moneda123)
            {
                Moneda123.gameObject.SetActive(false);
                monedainterfaz123.gameObject.SetActive(true);
            }
            else
            {
                Moneda123.gameObject.SetActive(true);
                monedainterfaz123.gameObject.SetActive(false);
            }

            if (moneda223)
            {
                Moneda223.gameObject.SetActive(false);
                monedainterfaz223.gameObject.SetActive(true);
            }
            else
            {
                Moneda223.gameObject.SetActive(true);
                monedainterfaz223.gameObject.SetActive(false);
            }
            if (moneda323)
            {
                Moneda323.gameObject.SetActive(false);
                monedainterfaz323.gameObject.SetActive(true);
            }
            else
            {
                Moneda323.gameObject.SetActive(true);
                monedainterfaz323.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Fires for any collider entering. The first test needs the other object to be tagged Player,
    /// and the second test matches this object's tag, so a coin whose tag is not among these nine
    /// starts nothing.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda121")
        {

            // The coroutine disables the collider before it first yields. Another entry by the
            // Player therefore does not reach this handler again for this coin.
            StartCoroutine(Coin121());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda221")
        {

            StartCoroutine(Coin221());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda321")
        {

            StartCoroutine(Coin321());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda122")
        {

            StartCoroutine(Coin122());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda222")
        {

            StartCoroutine(Coin222());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda322")
        {

            StartCoroutine(Coin322());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda123")
        {

            StartCoroutine(Coin123());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda223")
        {

            StartCoroutine(Coin223());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda323")
        {

            StartCoroutine(Coin323());


        }
    }

    /// <summary>
    /// It triggers the Moneda animation, turns off the collider, plays the sound, shows the
    /// interface object and adds one to ui.monedas, all in one frame. Then it waits 0.5 seconds
    /// before hiding the coin, setting moneda121 and calling ui.Guardar.
    /// </summary>
    IEnumerator Coin121()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz121.gameObject.SetActive(true);
        // This runs before the wait and the flag is set after it. A coroutine stopped during the
        // half second, such as by the object being destroyed, leaves the count raised but the flag
        // false.
        ui.monedas++;
        // This is measured in scaled time, so a zero time scale holds the remaining steps until
        // time runs again.
        yield return new WaitForSeconds(0.5f);
        Moneda121.gameObject.SetActive(false);
        // This flag makes Start hide Moneda121 the next time Torre 2-1 loads during the session.
        moneda121 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It repeats the Coin121 steps for the second coin of Torre 2-1.
    /// </summary>
    IEnumerator Coin221()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz221.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda221.gameObject.SetActive(false);
        moneda221 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the third coin of Torre 2-1. Taking all three in a visit adds three to ui.monedas
    /// and leaves all three flags true.
    /// </summary>
    IEnumerator Coin321()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz321.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda321.gameObject.SetActive(false);
        moneda321 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the first coin of Torre 2-2, with the same order of steps: visual and count first,
    /// then flag and ui.Guardar after the wait.
    /// </summary>
    IEnumerator Coin122()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz122.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda122.gameObject.SetActive(false);
        moneda122 = true;
        ui.Guardar();

    }
    /// <summary>
    /// This is the second coin of Torre 2-2.
    /// </summary>
    IEnumerator Coin222()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz222.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda222.gameObject.SetActive(false);
        moneda222 = true;
        ui.Guardar();

    }
    /// <summary>
    /// This is the third coin of Torre 2-2. During the wait, the coin and its interface object are
    /// both active.
    /// </summary>
    IEnumerator Coin322()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz322.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda322.gameObject.SetActive(false);
        moneda322 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the first coin of Torre 2-3 and sets moneda123 after the wait.
    /// </summary>
    IEnumerator Coin123()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz123.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda123.gameObject.SetActive(false);
        moneda123 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the second coin of Torre 2-3.
    /// </summary>
    IEnumerator Coin223()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz223.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda223.gameObject.SetActive(false);
        moneda223 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the third coin of Torre 2-3, the last pickup handled by this class.
    /// </summary>
    IEnumerator Coin323()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz323.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda323.gameObject.SetActive(false);
        moneda323 = true;
        ui.Guardar();

    }
}
