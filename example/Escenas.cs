using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part: when a scene is loaded, builds its objects as the editor lays them out, with the
/// game's own components and no game logic of its own.
/// </summary>
public static class Escenas
{
    public const int CapaSuelo = 8;
    public static ControlarPersonaje corredor;
    public static GameObject[] monedas;
    public static UIManager ui;
    public static SelectorDeNivelMundo1 selector;

    public static void Construir(Scene escena, LoadSceneMode modo)
    {
        if (escena.name == "Torre 1-1") Nivel11();
        if (escena.name == "Seleccion nivel 1") selector = Selector<SelectorDeNivelMundo1>();
    }

    public static GameObject Objeto(string nombre, float x, float y, string tag = "Untagged")
    {
        GameObject objeto = new GameObject(nombre) { tag = tag };
        objeto.transform.position = new Vector3(x, y, 0f);
        return objeto;
    }

    public static BoxCollider2D Caja(GameObject objeto, float ancho, float alto, bool disparador)
    {
        BoxCollider2D caja = objeto.AddComponent<BoxCollider2D>();
        caja.size = new Vector2(ancho, alto);
        caja.isTrigger = disparador;
        return caja;
    }

    /// <summary>
    /// Ground whose top is at y = 0, on the layer of the runners' ground mask.
    /// </summary>
    public static GameObject Suelo(float x, float ancho)
    {
        GameObject suelo = Objeto("Suelo", x, -0.5f);
        suelo.layer = CapaSuelo;
        Caja(suelo, ancho, 1f, false);
        return suelo;
    }

    /// <summary>
    /// The runner's body: Animator, Rigidbody2D, BoxCollider2D, the jump sound and the ground-check
    /// child at its feet.
    /// </summary>
    public static GameObject Jugador(float x, float y)
    {
        GameObject jugador = Objeto("Jugador", x, y, "Player");
        jugador.AddComponent<Animator>();
        jugador.AddComponent<Rigidbody2D>();
        Caja(jugador, 1f, 1f, false);
        jugador.AddComponent<AudioSource>();
        Objeto("ComprobadorSuelo", x, y - 0.5f).transform.parent = jugador.transform;
        return jugador;
    }

    public static ControlarPersonaje Corredor(float x, float y, UIManager ui, LoadOnTime cargar)
    {
        GameObject jugador = Jugador(x, y);
        ControlarPersonaje control = jugador.AddComponent<ControlarPersonaje>();
        control.comprobadorSuelo = jugador.transform.Find("ComprobadorSuelo");
        control.mascaraSuelo = 1 << CapaSuelo;
        control.velocidad = 4f;
        control.fuerzaSalto = 6f;
        control.cargarescena = cargar;
        control.audioroll = jugador.AddComponent<AudioSource>();
        control.audiocamara = jugador.AddComponent<AudioSource>();
        control.audiovictory = jugador.AddComponent<AudioSource>();
        control.ui = ui;
        return control;
    }

    /// <summary>
    /// A scene's UIManager and its switched-off LoadOnTime.
    /// </summary>
    public static LoadOnTime Gestores()
    {
        ui = Objeto("UIManager", 0f, 0f).AddComponent<UIManager>();
        LoadOnTime cargar = Objeto("LoadOnTime", 0f, 0f).AddComponent<LoadOnTime>();
        cargar.enabled = false;
        return cargar;
    }

    /// <summary>
    /// Level 1-1: ground, the runner, three coins (the second in the air) with their HUD icons, the
    /// goal and the camera.
    /// </summary>
    static void Nivel11()
    {
        Suelo(15f, 40f);
        LoadOnTime cargar = Gestores();
        corredor = Corredor(0f, 0.5f, ui, cargar);
        monedas = Monedas<CoinsStage1>(1, new Vector3(3f, 0.5f, 0f), new Vector3(9f, 2.2f, 0f), new Vector3(14f, 0.5f, 0f)).Take(3).ToArray();
        Caja(Objeto("Meta", 20f, 0.5f, "Victory"), 1f, 2f, true);
        SeguirPersonaje camara = Objeto("Main Camera", 6f, 6f, "MainCamera").AddComponent<SeguirPersonaje>();
        camara.personaje = corredor.transform;
        camara.limites = new Rect(0f, 0f, 30f, 5f);
    }

    /// <summary>
    /// The coins of a world's first level at these places, each with the stage's coin script wired to
    /// all of them and to their HUD icons; the icons follow the coins in the array returned.
    /// </summary>
    public static GameObject[] Monedas<T>(int mundo, params Vector3[] lugares) where T : MonoBehaviour
    {
        GameObject[] monedas = lugares.Select((p, i) => Objeto("Moneda" + (i + 1) + mundo + "1", p.x, p.y, "Moneda" + (i + 1) + mundo + "1")).ToArray();
        GameObject[] iconos = monedas.Select(m => Objeto("monedainterfaz" + m.tag.Substring(6), 0f, 0f)).ToArray();
        foreach (GameObject moneda in monedas)
        {
            moneda.AddComponent<Animator>();
            moneda.AddComponent<AudioSource>();
            Caja(moneda, 0.5f, 0.5f, true);
            T script = moneda.AddComponent<T>();
            typeof(T).GetField("ui").SetValue(script, ui);
            for (int n = 0; n < monedas.Length; n++)
            {
                typeof(T).GetField(monedas[n].name).SetValue(script, monedas[n]);
                typeof(T).GetField(iconos[n].name).SetValue(script, iconos[n]);
            }
        }
        return monedas.Concat(iconos).ToArray();
    }

    /// <summary>
    /// A world's level selector with every animator, object and sound it names, and a UIManager. The
    /// locks start shown; the level markers (m1x) and static focus frames (fcox) start hidden.
    /// </summary>
    public static T Selector<T>() where T : MonoBehaviour
    {
        Gestores();
        GameObject mapa = Objeto("Mapa", 0f, 0f);
        AudioSource audiocandado = mapa.AddComponent<AudioSource>();
        T selector = mapa.AddComponent<T>();
        foreach (FieldInfo campo in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (campo.FieldType == typeof(Animator)) campo.SetValue(selector, Objeto(campo.Name, 0f, 0f).AddComponent<Animator>());
            if (campo.FieldType == typeof(AudioSource)) campo.SetValue(selector, audiocandado);
            if (campo.FieldType == typeof(UIManager)) campo.SetValue(selector, ui);
            if (campo.FieldType == typeof(GameObject))
            {
                GameObject objeto = Objeto(campo.Name, 0f, 0f);
                objeto.SetActive(!campo.Name.StartsWith("m1") && !campo.Name.StartsWith("fco"));
                campo.SetValue(selector, objeto);
            }
        }
        return selector;
    }
}
