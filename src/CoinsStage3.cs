/*
 * Runs the coin logic for the Torre 3-1, 3-2 and 3-3 scenes, following the same pattern as the
 * other two stages with a separate set of nine static flags. On Start, each coin object looks up
 * the active scene and, only for that scene's three coins, shows the coin or its interface object
 * according to the flags. Entering a coin's trigger as Player starts the coroutine picked by the
 * coin's tag. That coroutine plays the pickup, raises ui.monedas, then after half a second hides
 * the coin, sets its flag and calls ui.Guardar. Those flags are the only state kept between scene
 * loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The component relies on an Animator, AudioSource and BoxCollider2D on its own GameObject, and on
/// a tag equal to one of the nine names tested in OnTriggerEnter2D.
/// </summary>
public class CoinsStage3 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start from the same GameObject and used only by the pickup coroutines.
    /// </summary>
    private Animator animator;
    private AudioSource audiomoneda;
    private BoxCollider2D box;
    /// <summary>
    /// Each pickup adds one to its monedas field and, after the wait, calls its Guardar method.
    /// </summary>
    public UIManager ui;
    //monedas stage 3
    public static bool moneda131;
    public static bool moneda231;
    public static bool moneda331;
    /// <summary>
    /// Start activates each coin whose flag is false and deactivates each whose flag is true. The
    /// matching coroutine deactivates it after a pickup.
    /// </summary>
    public GameObject Moneda131;
    public GameObject Moneda231;
    public GameObject Moneda331;
    /// <summary>
    /// These always get the flag's own value in Start. A pickup switches them on at the first step,
    /// before the coin is hidden.
    /// </summary>
    public GameObject monedainterfaz131;
    public GameObject monedainterfaz231;
    public GameObject monedainterfaz331;
    /// <summary>
    /// The Torre 3-2 flags. Like all the others, they are static, shared by every instance, kept
    /// across scene loads and false until their coin is picked up.
    /// </summary>
    public static bool moneda132;
    public static bool moneda232;
    public static bool moneda332;
    public GameObject Moneda132;
    public GameObject Moneda232;
    public GameObject Moneda332;
    public GameObject monedainterfaz132;
    public GameObject monedainterfaz232;
    public GameObject monedainterfaz332;
    /// <summary>
    /// The Torre 3-3 flags and objects, paired in the same way.
    /// </summary>
    public static bool moneda133;
    public static bool moneda233;
    public static bool moneda333;
    public GameObject Moneda133;
    public GameObject Moneda233;
    public GameObject Moneda333;
    public GameObject monedainterfaz133;
    public GameObject monedainterfaz233;
    public GameObject monedainterfaz333;

    // Start is called before the first frame update
    void Start()
    {
        audiomoneda = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();
        box = GetComponent<BoxCollider2D>();
        //Get current scene name
        Scene currentScene = SceneManager.GetActiveScene();
        // Only a scene named exactly Torre 3-1, 3-2 or 3-3 causes any toggling. Other scenes leave
        // the objects as authored.
        string sceneName = currentScene.name;
        //Stage 3-1
        if (sceneName == "Torre 3-1")
        {
            // For example, if moneda131 is false, Moneda131 is active and monedainterfaz131
            // inactive. After a pickup and a reload of Torre 3-1, the two are swapped.
            if (moneda131)
            {
                Moneda131.gameObject.SetActive(false);
                monedainterfaz131.gameObject.SetActive(true);
            }
            else
            {
                Moneda131.gameObject.SetActive(true);
                monedainterfaz131.gameObject.SetActive(false);
            }

            // Every coin instance in the scene runs these checks. Because they read only static
            // flags, the instances all reach the same result.
            if (moneda231)
            {
                Moneda231.gameObject.SetActive(false);
                monedainterfaz231.gameObject.SetActive(true);
            }
            else
            {
                Moneda231.gameObject.SetActive(true);
                monedainterfaz231.gameObject.SetActive(false);
            }
            if (moneda331)
            {
                Moneda331.gameObject.SetActive(false);
                monedainterfaz331.gameObject.SetActive(true);
            }
            else
            {
                Moneda331.gameObject.SetActive(true);
                monedainterfaz331.gameObject.SetActive(false);
            }
        }
        //Stage 3-2
        if (sceneName == "Torre 3-2")
        {
            if (moneda132)
            {
                Moneda132.gameObject.SetActive(false);
                monedainterfaz132.gameObject.SetActive(true);
            }
            else
            {
                Moneda132.gameObject.SetActive(true);
                monedainterfaz132.gameObject.SetActive(false);
            }

            if (moneda232)
            {
                Moneda232.gameObject.SetActive(false);
                monedainterfaz232.gameObject.SetActive(true);
            }
            else
            {
                Moneda232.gameObject.SetActive(true);
                monedainterfaz232.gameObject.SetActive(false);
            }
            if (moneda332)
            {
                Moneda332.gameObject.SetActive(false);
                monedainterfaz332.gameObject.SetActive(true);
            }
            else
            {
                Moneda332.gameObject.SetActive(true);
                monedainterfaz332.gameObject.SetActive(false);
            }
        }
        //Stage 3-3
        if (sceneName == "Torre 3-3")
        {
            if (moneda133)
            {
                Moneda133.gameObject.SetActive(false);
                monedainterfaz133.gameObject.SetActive(true);
            }
            else
            {
                Moneda133.gameObject.SetActive(true);
                monedainterfaz133.gameObject.SetActive(false);
            }

            if (moneda233)
            {
                Moneda233.gameObject.SetActive(false);
                monedainterfaz233.gameObject.SetActive(true);
            }
            else
            {
                Moneda233.gameObject.SetActive(true);
                monedainterfaz233.gameObject.SetActive(false);
            }
            if (moneda333)
            {
                Moneda333.gameObject.SetActive(false);
                monedainterfaz333.gameObject.SetActive(true);
            }
            else
            {
                Moneda333.gameObject.SetActive(true);
                monedainterfaz333.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reacts only to a collider tagged Player. This object's tag, compared by exact string, then
    /// selects the single matching coroutine.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda131")
        {

            // The coroutine turns off the collider before its first yield, so this coin cannot
            // start a second pickup while the first is under way.
            StartCoroutine(Coin131());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda231")
        {

            StartCoroutine(Coin231());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda331")
        {

            StartCoroutine(Coin331());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda132")
        {

            StartCoroutine(Coin132());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda232")
        {

            StartCoroutine(Coin232());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda332")
        {

            StartCoroutine(Coin332());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda133")
        {

            StartCoroutine(Coin133());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda233")
        {

            StartCoroutine(Coin233());


        }
        if (collider.gameObject.tag == "Player" && gameObject.tag == "Moneda333")
        {

            StartCoroutine(Coin333());


        }
    }

    /// <summary>
    /// In the trigger's frame: animation, collider off, sound, interface object on and one added to
    /// ui.monedas. After 0.5 seconds: coin hidden, moneda131 set and ui.Guardar called.
    /// </summary>
    IEnumerator Coin131()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz131.gameObject.SetActive(true);
        // The count changes before the wait and the flag after it. If the coroutine is cut off in
        // between, for instance by this object being destroyed, only the count has changed.
        ui.monedas++;
        // This is scaled time, so the second half of the pickup is held while Time.timeScale is
        // zero.
        yield return new WaitForSeconds(0.5f);
        Moneda131.gameObject.SetActive(false);
        // On a later load of Torre 3-1 in this session, Start reads this flag and keeps the coin
        // hidden.
        moneda131 = true;
        ui.Guardar();

    }
    /// <summary>
    /// Same as Coin131, for the second coin of Torre 3-1.
    /// </summary>
    IEnumerator Coin231()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz231.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda231.gameObject.SetActive(false);
        moneda231 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the third coin of Torre 3-1. Three pickups in one visit raise ui.monedas by three.
    /// </summary>
    IEnumerator Coin331()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz331.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda331.gameObject.SetActive(false);
        moneda331 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the first coin of Torre 3-2, following the same two-phase order around the
    /// 0.5-second wait.
    /// </summary>
    IEnumerator Coin132()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz132.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda132.gameObject.SetActive(false);
        moneda132 = true;
        ui.Guardar();

    }
    /// <summary>
    /// This is the second coin of Torre 3-2.
    /// </summary>
    IEnumerator Coin232()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz232.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda232.gameObject.SetActive(false);
        moneda232 = true;
        ui.Guardar();

    }
    /// <summary>
    /// This is the third coin of Torre 3-2.
    /// </summary>
    IEnumerator Coin332()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz332.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda332.gameObject.SetActive(false);
        moneda332 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the first coin of Torre 3-3 and sets moneda133 once the wait ends.
    /// </summary>
    IEnumerator Coin133()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz133.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda133.gameObject.SetActive(false);
        moneda133 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the second coin of Torre 3-3.
    /// </summary>
    IEnumerator Coin233()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz233.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda233.gameObject.SetActive(false);
        moneda233 = true;
        ui.Guardar();

    }
    /// <summary>
    /// It covers the third coin of Torre 3-3. After it and its two siblings finish, Start hides all
    /// three Torre 3-3 coins on later loads.
    /// </summary>
    IEnumerator Coin333()
    {
        animator.SetTrigger("Moneda");
        box.enabled = false;
        audiomoneda.Play();
        monedainterfaz333.gameObject.SetActive(true);
        ui.monedas++;
        yield return new WaitForSeconds(0.5f);
        Moneda333.gameObject.SetActive(false);
        moneda333 = true;
        ui.Guardar();

    }
}
