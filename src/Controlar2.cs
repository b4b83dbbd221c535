using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runner with no click jumps, no direction markers and no saving. Only the A key sets vertical
/// speed, with no limit on repeats.
/// </summary>
public class Controlar2 : MonoBehaviour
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
    public AudioSource audioroll;
    public AudioSource audiocamara;
    public AudioSource audiovictory;

    public float fuerzaSalto = 100f;
    private bool enSuelo = true;
    private float comprobadorRadio = 0.07f;
    public float velocidad = 1f;
    public bool doblesaltopermitido = true;


    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    // Inicialización del componente
    void Start()
    {
        rigibody = GetComponent<Rigidbody2D>();
        SelectorDeNivelMundo1.nivelCompletado = string.Empty;
        // Comprobar la velocidad con una función repetitiva que empieza a los 2 segundos

        InvokeRepeating(nameof(ComprobarVelocidad), 2f, 0.06f);
       
    }

    // Función física que ocurre a una magnitud consistente sin importar los frames por segundo
    private void FixedUpdate()
    {
        animator.SetFloat("VelX", GetComponent<Rigidbody2D>().velocity.x);

        if (corriendo == true)
        {
            // Horizontal speed is overwritten on every physics step while running, so other
            // horizontal forces do not last.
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

                // This is reached only when grounded and more than 0.3 s after tiempoSalto. The
                // grace period keeps the ground probe, which still overlaps just after takeoff,
                // from resetting the jump at once.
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
                // The fall animation needs 0.12 s of continuous descent, so short dips do not
                // trigger it.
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
        // The runner starts on its own after 1.2 s.
        if (tiempoactivarcorriendo > 1.2f)
        {
            corriendo = true;
        }
            // Si se presiona la tecla A, el Player salta
        if (Input.GetKeyDown(KeyCode.A))
        {

                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);

        }
    }
    public void OnTriggerEnter2D(Collider2D collider)
    {

        // The goal counts only while running, so touching it in the first 1.2 s does nothing.
        // Disabling this component stops the forced velocity.
        if (corriendo == true && collider.gameObject.tag == "Victory")
        {
            animator.SetTrigger("Victoria");
            corriendo = false;
            this.enabled = false;
            cargarescena.enabled = true;
            audiocamara.Stop();
            audiovictory.Play();
            SelectorDeNivelMundo1.nivelCompletado = SceneManager.GetActiveScene().name;
        }

    }
    private void ComprobarVelocidad()
    {
        Vector3 posicionactual = transform.position;
        // Exact float comparison. ComprobarVelocidad runs every 0.06 s starting after 2 s.
        // "parado" turns true once x has not changed between two checks.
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
