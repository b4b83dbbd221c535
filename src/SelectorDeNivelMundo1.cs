using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// World 1 map: unlocks levels 1-2 to 1-4 from the last completed level, the saved flags and the
/// coin total.
/// </summary>
public class SelectorDeNivelMundo1 : MonoBehaviour
{
    //declarar para hacer linkado por default desde Nivel1-1, y si finalmente se cambia el sea fácil de hacer luego
    //Lo primero para hacer un array de booleanas, con elementos predefinidos han de ser staticas declaradas, si dinamicas creadas con nueva array en start.
    public static bool[] nivelDesbloqueado;

    public Animator candado2;
    public Animator desbloqueo2;
    public Animator foco2;

    /// <summary>
    /// Set elsewhere to the name of the level just finished; an empty value matches no case.
    /// </summary>
    public static string nivelCompletado = string.Empty;

    public static bool mundo11;

    public static bool mundo12;

    public static bool mundo13;

    public static bool mundo14;


    public Animator candado3;
    public Animator desbloqueo3;
    public Animator foco3;

    public Animator candado4;
    public Animator desbloqueo4;
    public Animator foco4;

    public GameObject candado12;
    public GameObject dblqo2;
    public GameObject fco2;
    public GameObject m12;
    
    public GameObject candado13;
    public GameObject dblqo3;
    public GameObject fco3;
    public GameObject m13;

    public GameObject candado14;
    public GameObject dblqo4;
    public GameObject fco4;
    public GameObject m14;

    /// <summary>
    /// Static and true until the 1-4 unlock animation has played once; after that only the static
    /// unlocked view is shown.
    /// </summary>
    public static bool desbloqueo14 = true;

    // Set when the 1-4 unlock coroutine starts, so it starts once per map scene.
    private bool desbloqueando;

    public AudioSource audiocandado;

    public UIManager ui;


   
    /// <summary>
    /// Delays before the completion flag is set and saved, so the unlock animation plays first.
    /// </summary>
    public float time11 = 2;
    public float time12 = 2;
    

    public float time13 = 3;
    public float time14 = 2;


    // Start is called before the first frame update
    void Start()
    {

        //Comprobacion para que cuando todos los that vuelvan a falso no creen nueva array
        if (nivelDesbloqueado == null)
        {
            //Con un solo nivel el que conecta es el 1-2, con dos el ultimo que se desbloquea para conectarlo con 1-1, con 4 para final bandera.
            //dinamicamente lo hacemos, nose porque es mejor que no hacerlo a mano
            nivelDesbloqueado = new bool[4];//4 es el elemento maximo, para boss.
        }
    }

    // Update is called once per frame
    void Update()
    {
        //switch en este caso para acortar los ifs, si comparas con un elemento pones los elementos con case y no ifs y a dentro de este postcaso podemos poner
        //un if para hacer los cambios que queramos, se cierra con un break para afuera
        switch (nivelCompletado)
        {
             // Index 0 guards the animation so it runs once; after time11 runs out, Guardar is
             // called on every frame.
             case "Torre 1-1":
             //Condición de que el nivel booleanos de [0] sea falso(a este lo llamamos nivelDesbloqueado[0])
                 if (nivelDesbloqueado[0] == false)
                 {
                     nivelDesbloqueado[0] = true;//Desbloqueo nivel 1-2 con el primer elemento en true
                    audiocandado.Play();
                    m12.gameObject.SetActive(true);//Candado

                    candado2.SetBool("candao1-2",true);
                    desbloqueo2.SetBool("desbloqueo1-2", true);
                    foco2.SetBool("foco1-2", true);


                 }

                 if (time11 > 0)
                 {
                     time11 -= Time.deltaTime;
                 }
                 else
                 {
                     mundo11 = true;
                    ui.Guardar();
                 }
                 break;

             case "Torre 1-2":

                 if (nivelDesbloqueado[1] == false)
                 {
                     nivelDesbloqueado[1] = true;
                    audiocandado.Play();
                    m12.gameObject.SetActive(true);
                    m13.gameObject.SetActive(true);
                    candado12.gameObject.SetActive(false);
                    dblqo2.gameObject.SetActive(false);
                    fco2.gameObject.SetActive(true);
                    foco2.enabled = false;
                    fco4.gameObject.SetActive(false);
                    
                    candado3.SetBool("candado1-3",true);
                    desbloqueo3.SetBool("desbloqueo1-3", true);
                    foco3.SetBool("foco1-3", true);


                 }

                 if (time12 > 0)
                 {
                     time12 -= Time.deltaTime;
                 }
                 else
                 {
                     mundo12 = true;
                     ui.Guardar();
                 }
                 break;

             // mundo13 is saved without waiting on a timer and without checking coins.
             case "Torre 1-3":
                if (nivelDesbloqueado[2] == false)
                {
                mundo13 = true;
                ui.Guardar();
                }
             
                 // With fewer than 5 coins, levels 1-2 and 1-3 are shown open but the 1-4 lock
                 // stays in place.
                 if (nivelDesbloqueado[2] == false && ui.monedas < 5)
                 {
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

         //Si hemos completado el 1-2 es true(Desbloqueado), pues hemos hecho el repaso de arriba y se ha puesto en true
         if (mundo11 == true)
         {
        m12.gameObject.SetActive(true);
        fco2.gameObject.SetActive(true);
            foco2.enabled = false;

        candado12.gameObject.SetActive(false);
                dblqo2.gameObject.SetActive(false);
     }
     if (mundo12 == true)
     {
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

        // Both of these need at least 5 coins; the first plays the unlock once, the second shows
        // the state that follows it.
        if (mundo13 == true && ui.monedas >= 5 && desbloqueo14 == true && !desbloqueando)
        {
            desbloqueando = true;
            StartCoroutine(Desbloquer4nivel());



        }
        if (mundo13 == true && ui.monedas >= 5 && desbloqueo14 == false)
        {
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
            //Lo metemos dentro para que se ejecute unos segundos después
            candado14.gameObject.SetActive(false);
            dblqo4.gameObject.SetActive(false);
            


        }

    }

    /// <summary>
    /// Plays the 1-4 unlock, waits 2 seconds for the animators, then switches to the static look
    /// and saves.
    /// </summary>
    private IEnumerator Desbloquer4nivel()
    {
        
        nivelDesbloqueado[2] = true;//Desbloqueo nivel 1-4 con el tercer elemento en true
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

                yield return new WaitForSeconds(2);//Esperar 2segundos desde ahora

        fco4.gameObject.SetActive(true);
        foco4.enabled = false;

        // Clearing this flag moves Update into the static branch for 1-4.
        desbloqueo14 = false;

    ui.Guardar();

}

}
