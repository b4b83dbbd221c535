using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main runner. It starts moving after 1.2 s, jumps on a left click, allows one double jump per
/// landing, turns at direction markers and finishes on a "Victory" trigger.
/// </summary>
public class ControlarPersonaje : MonoBehaviour
{
    public Transform comprobadorSuelo;
    public LayerMask mascaraSuelo;
    private Animator animator;
    private bool corriendo = false;
    private float tiempoactivarcorriendo;
    private Rigidbody2D rigibody;
    public int salto = 0;
    public float tiempoSalto = 0;
    public float tiempoCaida;
    public LoadOnTime cargarescena;
    public float ultimaPosicion;
    private AudioSource audiosalto;
    public AudioSource audioroll;
    public AudioSource audiocamara;
    public AudioSource audiovictory;
    public UIManager ui;

    public float fuerzaSalto = 100f;
    private bool enSuelo = true;
    private float comprobadorRadio = 0.07f;
    public float velocidad = 1f;
    public bool doblesaltopermitido = true;
    private float timeBossFinal = 20f;
    public static bool pausado;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    // Inicialización del componente
    void Start()
    {
        rigibody = GetComponent<Rigidbody2D>();
        // Completed-level names are cleared when a level starts. A name appears again only after a
        // win in this attempt.
        SelectorDeNivelMundo1.nivelCompletado = string.Empty;
        SelectorDeNivelMundo2.nivelCompletado = string.Empty;
        SelectorDeNivelMundo3.nivelCompletado = string.Empty;
        SelectorDeNivelMundo4.nivelCompletado = string.Empty;
        // Comprobar la velocidad con una función repetitiva que empieza a los 2 segundos

        InvokeRepeating(nameof(ComprobarVelocidad), 2f, 0.06f);
        audiosalto = GetComponent<AudioSource>();
        
    }

    // Función física que ocurre a una magnitud consistente sin importar los frames por segundo
    private void FixedUpdate()
    {
        animator.SetFloat("VelX", GetComponent<Rigidbody2D>().velocity.x);

        if (corriendo == true)
        {
            // While running, horizontal speed is forced on every physics step. Markers set it to
            // -4 (left) or 4 (right).
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidad, GetComponent<Rigidbody2D>().velocity.y);
        }
        // Comprobar si el punto del suelo está sobre el circulo
        enSuelo = Physics2D.OverlapCircle(comprobadorSuelo.position, comprobadorRadio, mascaraSuelo); //Me dice si estoy sobre la capa suelo dentro del elemento comprobador(delante/detrás de personaje)

        // Updatear el valor de VelY en el animator
        animator.SetFloat("VelY", rigibody.velocity.y);
        // Updatear el valor del Int "salto" en el animator
        animator.SetInteger("salto", salto);

        // Restablecer los valores en el suelo
        if (enSuelo == true && (Time.time - tiempoSalto) > 0.3f)
        {
            // Comprueba si se ha llegado al suelo y activa la animación de aterrizaje
            if (doblesaltopermitido == false)
            {
                audioroll.Play();

                // Landing after a double jump restores it and plays the roll sound and landing
                // trigger. This happens only more than 0.3 s after the first jump's tiempoSalto,
                // because the ground probe still touches right after takeoff.
                doblesaltopermitido = true;
                animator.SetTrigger("sueloDespuesDeDobleSalto");
            }
            // Establece el valor de "salto" a 0
            salto = 0;
        }
        // Updatear los valores del animator
        animator.SetBool("isGrounded", enSuelo);
        animator.SetBool("corriendo", corriendo);

        if (enSuelo)
        {
            tiempoCaida = 0;
            animator.SetBool("caida", false);
        }
        if (enSuelo == false)
        {
            if (rigibody.velocity.y < 0)
            {
                tiempoCaida += Time.deltaTime;
                if (tiempoCaida > 0.12f)
                {
                    animator.SetBool("caida", true);
                }
            }
        }
    }

    // Función para controlar los botones de acción, el input del teclado, el mouse, el input del touch screen y demás botones de acción
    private void Update()
    {
        tiempoactivarcorriendo += Time.deltaTime;
        if (tiempoactivarcorriendo > 1.2f)
        {
            corriendo = true;

            // This sits inside the 1.2 s gate, so earlier clicks are ignored. pausado and
            // Time.timeScale != 0 both block jumps while paused.
            if (Input.GetMouseButtonDown(0) && pausado == false)//0 = buttom izquierdo del ratón. 1 = boton derecho. 2 = centro
            {
                if (corriendo == true)
                {
                    if (salto == 0 && Time.timeScale != 0)
                    {
                        audiosalto.Play();
                        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);
                        // salto goes 0 → 1 on the first jump and 1 → 2 on the double jump. At 2,
                        // clicks do nothing until landing resets it to 0.
                        salto = 1;
                        tiempoSalto = Time.time;
                    }
                    else if (salto == 1 && doblesaltopermitido && Time.timeScale != 0)
                    {
                        audiosalto.Play();
                        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);
                        salto = 2;

                        // This stays false until the ground block above restores it. Only the
                        // double jump changes it, and it does not update tiempoSalto.
                        doblesaltopermitido = false;
                    }
                }
                else
                {
                    corriendo = true;
                }
            }
        }
     

    }

    // Función para que el personaje reaccione al contacto con un trigger
    public void OnTriggerEnter2D(Collider2D collider)
    {
        Scene scene = SceneManager.GetActiveScene();
        string levelname = scene.name;
        // Unlike the markers, the goal does not require corriendo. Disabling this component stops
        // input and forced velocity, and LoadOnTime takes over.
        if (collider.gameObject.tag == "Victory")
        {
            animator.SetTrigger("Victoria");
            corriendo = false;
            this.enabled = false;
            cargarescena.enabled = true;
            audiocamara.Stop();
            audiovictory.Play();
            // Every world selector gets the same scene name, whichever world the level belongs to.
            SelectorDeNivelMundo1.nivelCompletado = SceneManager.GetActiveScene().name;
            SelectorDeNivelMundo2.nivelCompletado = SceneManager.GetActiveScene().name;
            SelectorDeNivelMundo3.nivelCompletado = SceneManager.GetActiveScene().name;
            SelectorDeNivelMundo4.nivelCompletado = SceneManager.GetActiveScene().name;
            // Only the fourth stage of worlds 1–3 sets a world flag here.
            if (levelname == "Torre 1-4")
            {
                SelectorDeNivelMundo1.mundo14 = true;
            }
            if (levelname == "Torre 2-4")
            {
                SelectorDeNivelMundo2.mundo24 = true;
            }
            if (levelname == "Torre 3-4")
            {
                SelectorDeNivelMundo3.mundo34 = true;
            }

            // Save after the flags are set so they are included.
            ui.Guardar();
        }
        if (corriendo == true && collider.gameObject.tag == "izquierda")
        {
            // Markers work only while running. A 180° Y rotation mirrors the runner. From here on,
            // velocity has magnitude 4 whatever was set in the inspector.
            velocidad = -4f;
            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Debug.Log("Cambio");
        }
        if (corriendo == true && collider.gameObject.tag == "derecha")
        {
            velocidad = 4f;
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
       


    }

    // Función para revisar periódicamente si el personaje se ha quedado parado
    private void ComprobarVelocidad()
    {
        Vector3 posicionactual = transform.position;
        // ultimaPosicion updates only after movement, so "parado" stays true while x is exactly
        // unchanged.
        if (posicionactual.x == ultimaPosicion)
        {
            animator.SetBool("parado", true);
        }
        else
        {
            ultimaPosicion = transform.position.x;
            animator.SetBool("parado", false);
        }
    }
}
