/*
 * Manages the world 4 map screen. Each frame Update matches the static nivelCompletado name
 * against Torre 4-1, 4-2 and 4-3. The first two play a one-time animation and sound, and each of
 * the three sets a static mundo4x flag and calls ui.Guardar. Blocks after the switch redraw
 * unlocked objects from those flags every frame, so progress survives a scene reload. Opening the
 * final level takes the Desbloquer4nivel coroutine, which runs only once 4-3 is done and
 * ui.monedas is at least 20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectorDeNivelMundo4 : MonoBehaviour {
    /// <summary>
    /// Slots 0, 1 and 2 hold the unlocks done for 4-1, 4-2 and 4-3. The array is static and
    /// allocated in Start only if null, so its values persist across scene loads.
    /// </summary>
    public static bool[] nivelDesbloqueado;
    public Animator candado2, desbloqueo2, foco2;
    public static bool mundo41, mundo42, mundo43;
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
    public static bool desbloqueo44 = true;
    // Set when the 4-4 unlock coroutine starts, so it starts once per map scene.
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
            case "Torre 4-1":

                // Because of this guard, the sound and animator bools trigger once rather than on
                // every frame with the same level name.
                if (nivelDesbloqueado[0] == false) {
                    nivelDesbloqueado[0] = true;
                    audiocandado.Play();
                    m12.gameObject.SetActive(true);
                    candado2.SetBool("candao1-2", true);
                    desbloqueo2.SetBool("desbloqueo1-2", true);
                    foco2.SetBool("foco1-2", true);
                }

                // Decrements from 2 seconds by frame time. After it reaches zero or below, mundo41
                // is set and Guardar runs each frame for as long as this case stays selected.
                if (time11 >0f) {
                    time11 -= Time.deltaTime;
                }
                else {
                    mundo41 = true;
                    ui.Guardar();
                }

                break;

            case "Torre 4-2":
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
                    mundo42 = true;
                    ui.Guardar();
                }

                break;

            case "Torre 4-3":
                // Each frame that slot 2 is false, mundo43 is set and saved. This continues until
                // the branch below or the coroutine sets slot 2.
                if (nivelDesbloqueado[2] == false) {
                    mundo43 = true;
                    ui.Guardar();
                }

                //Dessbloqueo automatico del jefe final solo en caso anteriormente no tenia todas las monedas
                if (nivelDesbloqueado[2] == false && ui.monedas < 20) {
                    // Example: 18 coins satisfy this test, and candado14 and dblqo4 are activated.
                    // At 20 or more the branch is skipped and the coroutine gate below opens
                    // instead.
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

        // Evaluated every frame regardless of nivelCompletado, these blocks reapply the saved look
        // of m12 and m13 from the static flags.
        if (mundo41) {
            m12.gameObject.SetActive(true);
            fco2.gameObject.SetActive(true);
            foco2.enabled = false;
            candado12.gameObject.SetActive(false);
            dblqo2.gameObject.SetActive(false);
        }

        if (mundo42) {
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

        // Starts the unlock coroutine once; desbloqueo44 clears when it ends after 2 seconds.
        if (mundo43 && ui.monedas >= 20 && desbloqueo44 && !desbloqueando) {
            // desbloqueando is new with every instance but desbloqueo44 is static. Leaving the
            // scene before the 2-second wait ends lets the next instance restart the coroutine.
            desbloqueando = true;
            StartCoroutine(Desbloquer4nivel());
        }

        // After desbloqueo44 is cleared, this keeps m14 and the earlier objects in their unlocked
        // state on every frame while coins are 20 or more.
        if (mundo43 && ui.monedas >= 20 && desbloqueo44 == false) {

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
        // Everything before the yield executes inside the StartCoroutine call, setting slot 2 in
        // that same frame.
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
        // Clearing this static flag closes the coroutine gate in Update and enables the persistent
        // unlocked block.
        desbloqueo44 = false;
        ui.Guardar();

    }

}
