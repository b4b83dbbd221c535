/*
 * Acts as a timed scene sequencer: every frame it reads the active scene's name and, if it is one
 * of the listed scenes, counts that scene's timer down by the frame time. Once the timer is no
 * longer positive it loads the next scene, and some post-boss and credits scenes first show an
 * interstitial ad. Timers are instance fields that no code here refills. Several scenes draw on
 * the same field, so which field a branch reads decides how long it waits.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Timers start from their initial values only when an instance is created; nothing in this class
/// resets them afterwards.
/// </summary>
public class LoadOnTime : MonoBehaviour
{
    /// <summary>
    /// Three-second wait shared by every tower level and the credits scene; at 60 frames per second
    /// it lasts about 180 frames.
    /// </summary>
    private float time = 3;
    /// <summary>
    /// Four-second wait before the title screen loads from the Gorila Games scene.
    /// </summary>
    private float timegorila = 4;
    /// <summary>
    /// Nine-second wait for the Boss Sierra scene.
    /// </summary>
    private float timesierra = 9;
    /// <summary>
    /// Eleven seconds drawn on by Boss Nieve, Post Boss Nieve, Boss Lava, Post Boss Lava and Boss
    /// Doctor; if one instance ran in two of them, the second would get only what is left.
    /// </summary>
    private float timenieve = 11;
    /// <summary>
    /// Fourteen seconds, read only in Post Boss Sierra.
    /// </summary>
    private float timepostbosses = 14;
    /// <summary>
    /// Seventeen seconds, read only in Torre 4-4, which uses it instead of the shared three-second
    /// timer.
    /// </summary>
    private float timebosssuperado = 17;
    /// <summary>
    /// Sixteen seconds before the credits load from Post Boss Doctor.
    /// </summary>
    private float timefinal = 16;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The name is read again every frame, so the same component works in any scene; the
        // comparisons below are exact, so spaces and accents must match the scene names.
        Scene currentScene = SceneManager.GetActiveScene();
        string sceneName = currentScene.name;

        // The branches use plain if rather than else if, but every scene name is distinct, so at
        // most one branch runs per frame.
        if (sceneName == "Gorila Games")
        {
            if (timegorila > 0)
            {
                // Example at 50 frames per second: 4 seconds minus 0.02 per frame reaches zero
                // after about 200 frames, and a frame after that loads the title screen.
                timegorila -= Time.deltaTime;
            }
            else
            {
                // The scene switch takes effect after this frame, so the active scene name still
                // reads Gorila Games for the rest of this Update.
                SceneManager.LoadScene("Pantalla Título");
            }

        }
        if (sceneName == "Torre 1-1")//Boss Sierra
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Seleccion nivel 1");
            }
        }
        if (sceneName == "Torre 1-2")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                
                SceneManager.LoadScene("Seleccion nivel 1");

            }
        }
        if (sceneName == "Torre 1-3")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Seleccion nivel 1");
            }
        }
        if (sceneName == "Boss Sierra")
        {
            if (timesierra > 0)
            {
                timesierra -= Time.deltaTime;
            }
            else
            {
                // Each boss scene leads to its tower's fourth level, which then leads to the
                // matching post-boss scene.
                SceneManager.LoadScene("Torre 1-4");
            }
        }
        if (sceneName == "Torre 1-4")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Post Boss Sierra");
            }
        }
        if (sceneName == "Post Boss Sierra")
        {
            if (timepostbosses > 0)
            {
                timepostbosses -= Time.deltaTime;
            }
            else
            {
                // The ad call comes first, and LoadScene runs right after it returns, in the same
                // frame, sending the player back to the tower hub.
                EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
                SceneManager.LoadScene("Torre");
            }
        }
        if (sceneName == "Torre 2-1")//Boss Nieve
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Seleccion nivel 2");
            }
        }
        if (sceneName == "Torre 2-2")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                
                SceneManager.LoadScene("Seleccion nivel 2");

            }
        }
        if (sceneName == "Torre 2-3")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Seleccion nivel 2");
            }
        }
        if (sceneName == "Boss Nieve")
        {
            if (timenieve > 0)
            {
                timenieve -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Torre 2-4");
            }
        }
        if (sceneName == "Torre 2-4")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Post Boss Nieve");
            }
        }
        if (sceneName == "Post Boss Nieve")
        {
            if (timenieve > 0)
            {
                timenieve -= Time.deltaTime;
            }
            else
            {
                EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
                SceneManager.LoadScene("Torre");
            }
        }

        if (sceneName == "Torre 3-1")//Boss Lava
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Seleccion nivel 3");
            }
        }
        if (sceneName == "Torre 3-2")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                
                SceneManager.LoadScene("Seleccion nivel 3");

            }
        }
        if (sceneName == "Torre 3-3")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Seleccion nivel 3");
            }
        }
        if (sceneName == "Boss Lava")
        {
            // Boss Lava reads the timer named after Nieve, so it waits the same eleven seconds.
            if (timenieve > 0)
            {
                timenieve -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Torre 3-4");
            }
        }
        if (sceneName == "Torre 3-4")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Post Boss Lava");
            }
        }
        if (sceneName == "Post Boss Lava")
        {
            if (timenieve > 0)
            {
                timenieve -= Time.deltaTime;
            }
            else
            {
                EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
                SceneManager.LoadScene("Torre");
            }
        }
         if (sceneName == "Torre 4-1")//Boss Doctor
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Seleccion nivel 4");
            }
        }
        if (sceneName == "Torre 4-2")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                
                SceneManager.LoadScene("Seleccion nivel 4");

            }
        }
        if (sceneName == "Torre 4-3")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Seleccion nivel 4");
            }
        }
        if (sceneName == "Boss Doctor")
        {
            if (timenieve > 0)
            {
                timenieve -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Torre 4-4");
            }
        }
        if (sceneName == "Torre 4-4")
        {
            // Torre 4-4 waits seventeen seconds instead of three; it is the only fourth level with
            // its own timer.
            if (timebosssuperado > 0)
            {
                timebosssuperado -= Time.deltaTime;
            }
            else
            {
                SceneManager.LoadScene("Post Boss Doctor");
            }
        }
        if (sceneName == "Post Boss Doctor")
        {
            if (timefinal > 0)
            {
                timefinal -= Time.deltaTime;
            }
            else
            {
                // The final boss path ends in the credits rather than the tower hub, with an ad
                // shown before that load.
                EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
                SceneManager.LoadScene("Creditos");
            }
        }
        if (sceneName == "Creditos")
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else
            {
                // Credits show one more ad and then return to the title screen after three
                // seconds.
                EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
                SceneManager.LoadScene("Pantalla Título");
            }

        }
    }
}
