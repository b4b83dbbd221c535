/*
 * Runs the world 3 map screen from the static nivelCompletado name, read each frame in Update.
 * Finishing Torre 3-1 or 3-2 plays a one-time animation and sound, and finishing any of the three
 * levels sets a static mundo3x flag and calls ui.Guardar. Code after the switch reapplies the
 * unlocked look from those flags every frame, which restores it after a scene reload. The final
 * level is opened by the Desbloquer4nivel coroutine only when 3-3 is done and ui.monedas is 15 or
 * more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectorDeNivelMundo3 : MonoBehaviour {
    /// <summary>
    /// Slot 0 marks the 3-1 unlock, slot 1 the 3-2 unlock and slot 2 the 3-3 one. Being static, the
    /// array keeps its values across scene loads, because Start creates it only while it is null.
    /// </summary>
    public static bool[] nivelDesbloqueado;
    public Animator candado2, desbloqueo2, foco2;
    public static bool mundo31, mundo32, mundo33, mundo34;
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
    public static bool desbloqueo34 = true;
    // Set when the 3-4 unlock coroutine starts, so it starts once per map scene.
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
            case "Torre 3-1":

                // The sound and animator bools inside this guard play once, even though the case
                // matches on every frame.
                if (nivelDesbloqueado[0] == false) {
                    nivelDesbloqueado[0] = true;
                    audiocandado.Play();
                    m12.gameObject.SetActive(true);
                    candado2.SetBool("candao1-2", true);
                    desbloqueo2.SetBool("desbloqueo1-2", true);
                    foco2.SetBool("foco1-2", true);
                }

                // A 2-second countdown by frame time. When it reaches zero or less, mundo31
                // becomes true and Guardar is called on each following frame while this case stays
                // selected.
                if (time11 >0f) {
                    time11 -= Time.deltaTime;
                }
                else {
                    mundo31 = true;
                    ui.Guardar();
                }

                break;

            case "Torre 3-2":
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
                    mundo32 = true;
                    ui.Guardar();
                }

                break;

            case "Torre 3-3":
                // As long as slot 2 is false, mundo33 is set and saved on each frame. This stops
                // once the branch below or the coroutine sets slot 2.
                if (nivelDesbloqueado[2] == false) {
                    mundo33 = true;
                    ui.Guardar();
                }

                //Dessbloqueo automatico del jefe final solo en caso anteriormente no tenia todas las monedas
                if (nivelDesbloqueado[2] == false && ui.monedas < 15) {
                    // Example: with 12 coins this branch runs and activates candado14 and dblqo4.
                    // With 15 or more it is skipped and the coroutine gate below opens instead.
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

        // Independent of nivelCompletado, these blocks rebuild the state of m12, m13 and their
        // companions from the static flags on every frame.
        if (mundo31) {
            m12.gameObject.SetActive(true);
            fco2.gameObject.SetActive(true);
            foco2.enabled = false;
            candado12.gameObject.SetActive(false);
            dblqo2.gameObject.SetActive(false);
        }

        if (mundo32) {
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

        // Starts the unlock coroutine once; desbloqueo34 clears when it ends after 2 seconds.
        if (mundo33 && ui.monedas >= 15 && desbloqueo34 && !desbloqueando) {
            // The per-instance desbloqueando resets with the scene while desbloqueo34 does not. If
            // the scene is left during the 2-second wait, a new instance starts the coroutine
            // again.
            desbloqueando = true;
            StartCoroutine(Desbloquer4nivel());
        }

        // Once desbloqueo34 is false, this keeps m14 and the earlier objects unlocked on every
        // frame as long as coins are 15 or more.
        if (mundo33 && ui.monedas >= 15 && desbloqueo34 == false) {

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
        // The part before the yield runs synchronously inside StartCoroutine, so slot 2 is true by
        // the next Update.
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
        // With the static flag cleared, the gate in Update no longer starts the coroutine, and the
        // persistent unlocked block starts applying.
        desbloqueo34 = false;
        ui.Guardar();

    }

}
