/*
 * Drives the world 2 map screen. Each frame Update switches on the static nivelCompletado name.
 * For Torre 2-1 and 2-2 it plays a one-time unlock animation and sound, and for all three levels
 * it sets a static mundo2x flag and calls ui.Guardar. Blocks after the switch redraw unlocked
 * objects from those flags every frame, so progress shows again after a scene reload. The last
 * level opens through the Desbloquer4nivel coroutine once 2-3 is done and ui.monedas is at least
 * 10.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectorDeNivelMundo2 : MonoBehaviour {
    /// <summary>
    /// Slots 0 to 2 record the unlocks done for 2-1, 2-2 and 2-3. Because the array is static it
    /// outlives scene reloads, and Start allocates it only when it is null.
    /// </summary>
    public static bool[] nivelDesbloqueado;
    public Animator candado2, desbloqueo2, foco2;
    public static bool mundo21, mundo22, mundo23, mundo24;
    public Animator candado3, desbloqueo3, foco3;
    public Animator candado4, desbloqueo4, foco4;
    public GameObject candado12, dblqo2, fco2, m12;
    public GameObject candado13, dblqo3, fco3, m13;
    public GameObject candado14, dblqo4, fco4, m14;
    public UIManager ui;

    public float time11 = 2f;
    public float time12 = 2f;
    public float time13 = 3f;
    public float time14 = 2f;

    public static string nivelCompletado = string.Empty;
    public static bool desbloqueo24 = true;
    // Set when the 2-4 unlock coroutine starts, so it starts once per map scene.
    private bool desbloqueando;
    public AudioSource audiocandado;

    void Start() {
        if (nivelDesbloqueado == null) {
            nivelDesbloqueado = new bool[4];
        }
    }

    // Update is called once per frame
    void Update() {

        switch (nivelCompletado) {
            case "Torre 2-1":

                // The flag guard makes the sound and animator bools fire once, not on every frame
                // this case stays selected.
                if (nivelDesbloqueado[0] == false) {
                    nivelDesbloqueado[0] = true;
                    audiocandado.Play();
                    m12.gameObject.SetActive(true);
                    candado2.SetBool("candao1-2", true);
                    desbloqueo2.SetBool("desbloqueo1-2", true);
                    foco2.SetBool("foco1-2", true);
                }

                // Counts down from 2 seconds by frame time. Once the timer is at or below zero,
                // mundo21 is set and Guardar runs on each later frame while this case stays
                // selected.
                if (time11 >0f) {
                    time11 -= Time.deltaTime;
                }
                else {
                    mundo21 = true;
                    ui.Guardar();
                }

                break;

            case "Torre 2-2":
                if (nivelDesbloqueado[1] == false) {
                    nivelDesbloqueado[1] = true;
                    audiocandado.Play();
                    m12.gameObject.SetActive(true);
                    m13.gameObject.SetActive(true);
                    candado12.gameObject.SetActive(false);
                    dblqo2.gameObject.SetActive(false);
                    fco2.gameObject.SetActive(true);
                    foco2.enabled = false;
                    fco4.gameObject.SetActive(false);
                    candado3.SetBool("candado1-3", true);
                    desbloqueo3.SetBool("desbloqueo1-3", true);
                    foco3.SetBool("foco1-3", true);

                }

                if (time12 > 0f) {
                    time12 -= Time.deltaTime;
                }
                else {
                    mundo22 = true;
                    ui.Guardar();
                }

                break;

            case "Torre 2-3":
                // While slot 2 is false, this sets mundo23 and saves on each frame, until the
                // low-coin branch below or the coroutine sets slot 2.
                if (nivelDesbloqueado[2] == false) {
                    mundo23 = true;
                    ui.Guardar();
                }

                //Dessbloqueo automatico del jefe final solo en caso anteriormente no tenia todas las monedas
                if (nivelDesbloqueado[2] == false && ui.monedas < 10) {
                    // Example: finishing 2-3 with 7 coins takes this branch and activates
                    // candado14 and dblqo4. With 10 or more coins the branch is skipped and the
                    // coroutine gate below opens instead.
                    nivelDesbloqueado[2] = true;
                    m12.gameObject.SetActive(true);
                    m13.gameObject.SetActive(true);
                    candado12.gameObject.SetActive(false);
                    dblqo2.gameObject.SetActive(false);
                    fco2.gameObject.SetActive(true);
                    foco2.enabled = false;
                    candado13.gameObject.SetActive(false);
                    dblqo3.gameObject.SetActive(false);
                    fco3.gameObject.SetActive(true);
                    foco3.enabled = false;
                    candado14.gameObject.SetActive(true);
                    dblqo4.gameObject.SetActive(true);
                }

                break;

        }

        // These blocks run every frame, whatever nivelCompletado holds. Their order matters: this
        // one hides fco3, and the mundo22 block after it shows fco3 again when both flags are set.
        if (mundo21) {
            m12.gameObject.SetActive(true);
            fco3.gameObject.SetActive(false);
            fco2.gameObject.SetActive(true);
            foco2.enabled = false;
            candado12.gameObject.SetActive(false);
            dblqo2.gameObject.SetActive(false);
        }

        if (mundo22) {
            m13.gameObject.SetActive(true);
            fco3.gameObject.SetActive(true);
            fco2.gameObject.SetActive(true);
            foco2.enabled = false;
            foco3.enabled = false;
            candado12.gameObject.SetActive(false);
            dblqo2.gameObject.SetActive(false);
            candado13.gameObject.SetActive(false);
            dblqo3.gameObject.SetActive(false);

        }

        // Starts the unlock coroutine once; desbloqueo24 clears when it ends after 2 seconds.
        if (mundo23 && ui.monedas >= 10 && desbloqueo24 && !desbloqueando) {
            // desbloqueando resets with each new instance, but desbloqueo24 is static. Leaving the
            // scene during the 2-second wait therefore lets the next instance start the coroutine
            // again.
            desbloqueando = true;
            StartCoroutine(Desbloquer4nivel());
        }

        // After the coroutine clears desbloqueo24, this holds m14 and the earlier objects in their
        // unlocked state on every frame while coins stay at 10 or more.
        if (mundo23 && ui.monedas >= 10 && desbloqueo24 == false) {

            m14.gameObject.SetActive(true);
            fco3.gameObject.SetActive(true);
            fco4.gameObject.SetActive(true);
            fco2.gameObject.SetActive(true);
            foco2.enabled = false;
            foco3.enabled = false;
            foco4.enabled = false;
            candado12.gameObject.SetActive(false);
            dblqo2.gameObject.SetActive(false);
            candado13.gameObject.SetActive(false);
            dblqo3.gameObject.SetActive(false);
            candado14.gameObject.SetActive(false);
            dblqo4.gameObject.SetActive(false);

        }
    }

    //ANIMACION DE BLOQUEO Y DESBLOQUEO 3
    IEnumerator Desbloquer4nivel() {
        // Runs up to the yield in the same frame StartCoroutine is called, so slot 2 is already
        // set before the next Update.
        nivelDesbloqueado[2] = true;
        audiocandado.Play();
        m12.gameObject.SetActive(true);
        m13.gameObject.SetActive(true);
        m14.gameObject.SetActive(true);
        candado12.gameObject.SetActive(false);
        dblqo2.gameObject.SetActive(false);
        fco2.gameObject.SetActive(true);
        foco2.enabled = false;
        candado13.gameObject.SetActive(false);
        dblqo3.gameObject.SetActive(false);
        fco3.gameObject.SetActive(true);
        foco3.enabled = false;
        candado4.SetBool("candado1-4", true);
        desbloqueo4.SetBool("desbloqueo1-4", true);
        foco4.SetBool("foco1-4", true);

        yield return new WaitForSeconds(2);

        fco4.gameObject.SetActive(true);
        foco4.enabled = false;
        // Clearing this static flag stops the gate in Update from restarting the coroutine and
        // turns on the persistent unlocked block there.
        desbloqueo24 = false;
        ui.Guardar();

    }

}
