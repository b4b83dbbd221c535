/*
 * Handles the three collectible coins of each of levels 1-1, 1-2 and 1-3, where a coin object is
 * recognised by its tag. When the player first touches a coin, a static flag is set, the counters
 * and pickup list grow, sound and animation play, its interface icon shows and its collider turns
 * off. Update then counts down a shared static timer for every flag already set in the current
 * scene. Once the timer runs out, it hides the coin and keeps its icon shown. Because the flags,
 * counters and timer are static, all instances share them and they outlive scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Every instance runs the whole Update, so each one needs the coin and icon references of its own
/// scene assigned, or the hide step fails once a flag is set.
/// </summary>
public class Moneda : MonoBehaviour
{
    private Animator animator;
    private GameObject MainCamera;
    private AudioSource audiomoneda;

    /// <summary>
    /// Running total of pickups across all levels; only ever incremented here.
    /// </summary>
    public static int moneda = 0;
    /// <summary>
    /// Incremented together with the total on each pickup; nothing in this class lowers it.
    /// </summary>
    public static int monedaestenivel = 0;

    /// <summary>
    /// Cached in Awake and switched off on pickup so the coin stops reacting to the player.
    /// </summary>
    BoxCollider2D box;

    /// <summary>
    /// Records the coin number (1, 2 or 3) of each pickup in order.
    /// </summary>
    public static List<int> monedascogidas = new List<int>();


    //Nivel 1
    public static bool moneda111;
    public static bool moneda211;
    public static bool moneda311;


    /// <summary>
    /// Coin objects in the level, hidden by Update once the timer runs out after pickup.
    /// </summary>
    public GameObject Moneda111; //moneda1
    public GameObject Moneda211; //moneda2
    public GameObject Moneda311; //moneda3

    /// <summary>
    /// Interface icons shown at once on pickup and shown again by Update, so they stay on when the
    /// level is replayed with the flag already set.
    /// </summary>
    public GameObject monedainterfaz111; //moneda1
    public GameObject monedainterfaz211; //moneda2
    public GameObject monedainterfaz311; //moneda3

    public static bool moneda112;
    public static bool moneda212;
    public static bool moneda312;


    public GameObject Moneda112; //moneda1
    public GameObject Moneda212; //moneda2
    public GameObject Moneda312; //moneda3

    public GameObject monedainterfaz112; //moneda1
    public GameObject monedainterfaz212; //moneda2
    public GameObject monedainterfaz312; //moneda3

    public static bool moneda113;
    public static bool moneda213;
    public static bool moneda313;


    public GameObject Moneda113; //moneda1
    public GameObject Moneda213; //moneda2
    public GameObject Moneda313; //moneda3

    public GameObject monedainterfaz113; //moneda1
    public GameObject monedainterfaz213; //moneda2
    public GameObject monedainterfaz313; //moneda3

   /// <summary>
   /// One countdown shared by all instances and all nine flags. Each pickup refills it to two
   /// seconds, and each set flag of the current scene subtracts the frame time, so with two flags
   /// set one instance empties it in about one second.
   /// </summary>
   public static float time = 2;

    // Start is called before the first frame update
    void Start()
    {
        

        MainCamera = GameObject.Find("Main Camera");

        audiomoneda = GetComponent<AudioSource>();


       


    }
    void Awake()
    {
        animator = GetComponent<Animator>();
        box = GetComponent<BoxCollider2D>();
    }
    // Update is called once per frame
    void Update()
    {

        // The scene name gates each branch, so a flag set in one level never hides objects while
        // another level is active.
        Scene currentScene = SceneManager.GetActiveScene();
        string sceneName = currentScene.name;

        //Nivel 1-1
        if (moneda111 && sceneName == "Torre 1-1")
        {
            if (time > 0)// Si tenemos mayor a 0, restamos tiempo
            {
                time -= Time.deltaTime;
            }
            else
            {

                // Reached when the flag is set and the shared timer is spent; it runs every frame
                // after that, which keeps the coin hidden and the icon shown.
                Moneda111.gameObject.SetActive(false);
                monedainterfaz111.gameObject.SetActive(true);
            }
        }

        // Flags are checked independently, so each set flag in this scene subtracts the frame time
        // again in the same frame.
        if (moneda211 && sceneName == "Torre 1-1")
        {
            if (time > 0)// Si tenemos mayor a 0, restamos tiempo
            {
                time -= Time.deltaTime;
            }
            else
            {

                Moneda211.gameObject.SetActive(false);
                monedainterfaz211.gameObject.SetActive(true);
            }
        }

        if (moneda311 && sceneName == "Torre 1-1")
        {
            if (time > 0)// Si tenemos mayor a 0, restamos tiempo
            {
                time -= Time.deltaTime;
            }
            else
            {
                Moneda311.gameObject.SetActive(false);
                monedainterfaz311.gameObject.SetActive(true);
            }
        }

        //Nivel 1-2
        if (moneda112 && sceneName == "Torre 1-2")
        {
            if (time > 0)// Si tenemos mayor a 0, restamos tiempo
            {
                time -= Time.deltaTime;
            }
            else
            {

                Moneda112.gameObject.SetActive(false);
                monedainterfaz112.gameObject.SetActive(true);
            }
        }

        if (moneda212 && sceneName == "Torre 1-2")
        {
            if (time > 0)// Si tenemos mayor a 0, restamos tiempo
            {
                time -= Time.deltaTime;
            }
            else
            {

                Moneda212.gameObject.SetActive(false);
                monedainterfaz212.gameObject.SetActive(true);
            }
        }

        if (moneda312 && sceneName == "Torre 1-2")
        {
            if (time > 0)// Si tenemos mayor a 0, restamos tiempo
            {
                time -= Time.deltaTime;
            }
            else
            {

                Moneda312.gameObject.SetActive(false);
                monedainterfaz312.gameObject.SetActive(true);
            }
        }

        //Nivel 1-3
        if (moneda113 && sceneName == "Torre 1-3")
        {
            if (time > 0)// Si tenemos mayor a 0, restamos tiempo
            {
                time -= Time.deltaTime;
            }
            else
            {

                Moneda113.gameObject.SetActive(false);
                monedainterfaz113.gameObject.SetActive(true);
            }
        }

        if (moneda213 && sceneName == "Torre 1-3")
        {
            if (time > 0)// Si tenemos mayor a 0, restamos tiempo
            {
                time -= Time.deltaTime;
            }
            else
            {

                Moneda213.gameObject.SetActive(false);
                monedainterfaz213.gameObject.SetActive(true);
            }
        }

        if (moneda313 && sceneName == "Torre 1-3")
        {
            if (time > 0)// Si tenemos mayor a 0, restamos tiempo
            {
                time -= Time.deltaTime;
            }
            else
            {

                Moneda313.gameObject.SetActive(false);
                monedainterfaz313.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// A coin reacts only when the entering collider is tagged Player and this object's tag names
    /// the coin. The static flag makes the pickup count once, even across scene reloads.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {

        //Niveles 1-1

        if (moneda111 == false && collider.gameObject.tag == "Player" && this.gameObject.tag == "Moneda111")
        {
            // Setting the flag in the same block as the checks is what blocks a second pickup of
            // this coin.
            moneda111 = true;
            audiomoneda.Play();
            animator.SetTrigger("Moneda");
            monedainterfaz111.gameObject.SetActive(true);
            // Turning off the collider stops further trigger events from this coin.
            box.enabled = false;
            moneda++;
            monedaestenivel++;
            // Only the coin's place within its level is stored, so a 1 from level 1-1 and a 1 from
            // 1-2 look the same in the list.
            monedascogidas.Add(1);

            // Refilling the shared timer delays the hide step in Update by two seconds for every
            // set flag of this scene, including coins taken earlier.
            time = 2; // 1s = 1
            Debug.Log(moneda);
            
        }

        if (moneda211 == false && collider.gameObject.tag == "Player" && this.gameObject.tag == "Moneda211")
        {
            moneda211 = true;
            audiomoneda.Play();
            animator.SetTrigger("Moneda");
            monedainterfaz211.gameObject.SetActive(true);
            moneda++;
            monedaestenivel++;
            box.enabled = false;
            monedascogidas.Add(2);

            time = 2; // 1s = 1
            Debug.Log(moneda);
        }

        if (moneda311 == false && collider.gameObject.tag == "Player" && this.gameObject.tag == "Moneda311")
        {
            moneda311 = true;
            audiomoneda.Play();
            animator.SetTrigger("Moneda");
            monedainterfaz311.gameObject.SetActive(true);
            moneda++;
            monedaestenivel++;
            monedascogidas.Add(3);

            box.enabled = false;

            time = 2; // 1s = 1

            Debug.Log(moneda);
        }

    //Nivel 1-2

    if (moneda112 == false && collider.gameObject.tag == "Player" && this.gameObject.tag == "Moneda112")
    {
        moneda112 = true;

        box.enabled = false;
        
        audiomoneda.Play();
        animator.SetTrigger("Moneda");
        monedainterfaz112.gameObject.SetActive(true);
        moneda++;
        monedaestenivel++;
        monedascogidas.Add(1);

        time = 2; // 1s = 1
        Debug.Log(moneda);
    }

    if (moneda212 == false && collider.gameObject.tag == "Player" && this.gameObject.tag == "Moneda212")
    {
        moneda212 = true;
        audiomoneda.Play();
        animator.SetTrigger("Moneda");
        monedainterfaz212.gameObject.SetActive(true);
        moneda++;
        monedaestenivel++;
        monedascogidas.Add(2);
        box.enabled = false;

        time = 2; // 1s = 1
        Debug.Log(moneda);
    }

    if (moneda312 == false && collider.gameObject.tag == "Player" && this.gameObject.tag == "Moneda312")
    {
        moneda312 = true;
        audiomoneda.Play();
        animator.SetTrigger("Moneda");
        monedainterfaz312.gameObject.SetActive(true);
        moneda++;
         monedaestenivel++;
        monedascogidas.Add(3);
         box.enabled = false;

        time = 2; // 1s = 1

        Debug.Log(moneda);
    }

    //Nivel 1-3
    if (moneda113 == false && collider.gameObject.tag == "Player" && this.gameObject.tag == "Moneda113")
    {
        moneda113 = true;
        box.enabled = false;

            audiomoneda.Play();
            animator.SetTrigger("Moneda");
            monedainterfaz113.gameObject.SetActive(true);
            moneda++;
            monedaestenivel++;
            monedascogidas.Add(1);

            time = 2; // 1s = 1
            Debug.Log(moneda);
    }

    if (moneda213 == false && collider.gameObject.tag == "Player" && this.gameObject.tag == "Moneda213")
    {
        moneda213 = true;
        audiomoneda.Play();
        animator.SetTrigger("Moneda");
        monedainterfaz213.gameObject.SetActive(true);
        moneda++;
        monedaestenivel++;
        monedascogidas.Add(2);
        box.enabled = false;

        time = 2; // 1s = 1
        Debug.Log(moneda);
    }

    if (moneda313 == false && collider.gameObject.tag == "Player" && this.gameObject.tag == "Moneda313")
    {
        moneda313 = true;
        audiomoneda.Play();
        animator.SetTrigger("Moneda");
        monedainterfaz313.gameObject.SetActive(true);
        moneda++;
        monedaestenivel++;
        monedascogidas.Add(3);
        box.enabled = false ;

        time = 2; // 1s = 1

        // Logs the running total after each pickup.
        Debug.Log(moneda);
    }

}
}
