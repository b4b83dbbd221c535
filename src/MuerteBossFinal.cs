using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Final boss death: a hit tagged "BossFinal" stops the boss, then hides it and freezes the player.
/// </summary>
public class MuerteBossFinal : MonoBehaviour
{
    public GameObject Boss;
    private Animator anim;
    public GameObject Player;
    private Rigidbody2D rbPlayer;

    public bossdisparo bd;
    public bosstest bt;

    public GameObject bolaverde;

    public AudioSource sonidobola;
    public AudioSource muertesec;
    // Set on the first fatal hit, so a later hit starts no second death.
    private bool muerto;

    // Start is called before the first frame update
    void Start()
    {
        bolaverde.SetActive(true);
        anim = Boss.GetComponent<Animator>();
        rbPlayer = Player.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //Hemos chocado con la flecha
        if (other.gameObject.tag == "BossFinal" && !muerto)
        {
            muerto = true;
            // Sound is muted and the scripts stop in the same frame, so no further attacks follow
            // the death animation.
            anim.SetTrigger("Muerte");//Lanzamos la animacion de muerte
            sonidobola.volume = 0f;//Ponemos el volumen a 0
            bolaverde.SetActive(false);

            // Disable the movement script
            bt.enabled = false;
            bd.enabled = false;
            StartCoroutine(Activarmuerte());//Iniciamos la corrutina de la muerte
        }

        if (other.gameObject.tag == "Player")
        {
            print("CAtaluña");
        }
    }

    IEnumerator Activarmuerte()
    {
        muertesec.Play();//Reproducimos el sonido de la muerte
        // Four seconds so the death animation and sound can finish before the boss disappears.
        yield return new WaitForSeconds(4);
        Boss.SetActive(false);//Desactivamos el boss final
        // Stopping physics freezes the player in place after the fight.
        rbPlayer.simulated = false;

    }

}
