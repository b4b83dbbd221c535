/*
 * Tests for the scene scripts outside the runner. Covered are the sound manager and its music, the
 * menu music kept across loads, and the camera following within limits. Also tested are the boss's
 * movement, shots and death, the kill zone, the one-time snow swap, the achievements button and
 * the button press scaling. Sounds are identified by clip name, and printed output collected in
 * salida stands in for calls that only log.
 */
using UnityEngine;
using Xunit;
using static Escenas;

public class EscenarioTests : Prueba
{
    /// <summary>
    /// A clip named after a file, so the assertions can tell which clip played.
    /// </summary>
    static AudioClip Clip(string nombre) => new AudioClip { name = nombre };

    /// <summary>
    /// A manager with one sound, "moneda", and two music tracks, "menu" and "jefe", looked up by
    /// nombre.
    /// </summary>
    static GestorSonido Gestor()
    {
        GestorSonido gestor = Objeto("GestorSonido", 0f, 0f).AddComponent<GestorSonido>();
        gestor.sonidos = new[] { new Sonido { nombre = "moneda", audio = Clip("moneda.wav") } };
        gestor.musicas = new[] { new Sonido { nombre = "menu", audio = Clip("menu.ogg") }, new Sonido { nombre = "jefe", audio = Clip("jefe.ogg") } };
        return gestor;
    }

    [Fact]
    public void ElSonidoSuenaPorNombreYLaMusicaSeReemplaza()
    {
        GestorSonido gestor = Gestor();
        AudioSource fuente = gestor.GetComponent<AudioSource>();
        Assert.Same(gestor, GestorSonido.i);

        gestor.ReproducirSonido("moneda");
        // A sound plays through PlayClipAtPoint, which logs the clip's name.
        Assert.Contains("PlayClipAtPoint: moneda.wav", salida.ToString());
        gestor.ReproducirMusica("menu");
        // A second music request replaces the first on the manager's own AudioSource, which loops.
        gestor.ReproducirMusica("jefe");
        Assert.Equal("jefe.ogg", fuente.clip.name);
        Assert.True(fuente.loop && fuente.isPlaying);
        // The manager survives a load into a level scene.
        Escena("Torre 1-1");
        Assert.True(gestor != null);
        Escena("Pantalla Título");
        // A second manager made after loading the title scene is destroyed within one frame; the
        // first one's music keeps playing.
        GestorSonido copia = Gestor();
        Time.RunFrame(0.02f);
        Assert.True(copia == null);
        Assert.Same(gestor, GestorSonido.i);
        Assert.True(fuente.isPlaying);

        GameObject boton = Objeto("Boton", 0f, 0f);
        boton.AddComponent<AudioSource>();
        // SonidoEventos plays the clip it is given on its object's AudioSource.
        boton.AddComponent<SonidoEventos>().ReproducirSonido(Clip("clic.wav"));
        Assert.Equal("clic.wav", boton.GetComponent<AudioSource>().clip.name);
        Assert.True(boton.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void UnNombreDesconocidoSoloEscribeUnError()
    {
        GestorSonido gestor = Gestor();
        gestor.ReproducirMusica("menu");
        gestor.ReproducirSonido("trompeta");
        gestor.ReproducirMusica("trompeta");
        // Splitting on the message gives one more piece than it has matches, so this counts
        // exactly two errors: one for the sound and one for the music.
        Assert.Equal(2, salida.ToString().Split("Error: Audio no encontrado: trompeta").Length - 1);
        Assert.DoesNotContain("PlayClipAtPoint", salida.ToString());
        // A failed music request leaves the track already playing in place.
        Assert.Equal("menu.ogg", gestor.GetComponent<AudioSource>().clip.name);
    }

    static GameObject Musica()
    {
        // Built switched off so that its field is set before Awake, as the scene's serializer does.
        GameObject musica = Objeto("Musica", 0f, 0f);
        musica.SetActive(false);
        musica.AddComponent<AudioSource>();
        // The DontDestroy script is given its own object as the music to keep.
        musica.AddComponent<DontDestroy>().music = musica;
        musica.SetActive(true);
        return musica;
    }

    [Fact]
    public void LaMusicaDelMenuSigueUnicaYSeVaEnLosNiveles()
    {
        Escena("Seleccion nivel 1");
        GameObject musica = Musica();
        Escena("Torre");
        // A copy made after one load is destroyed within a frame and the first is kept. Loading
        // "Torre 2-1" then removes the first as well.
        GameObject copia = Musica();
        Time.RunFrame(0.02f);
        Assert.True(musica != null);
        Assert.True(copia == null);

        Escena("Torre 2-1");
        Time.RunFrame(0.02f);
        Assert.True(musica == null);
    }

    [Fact]
    public void LaCamaraSigueAlCorredorEnSusLimitesYLuegoSeCentra()
    {
        GameObject personaje = Objeto("Jugador", 2f, 1f);
        SeguirPersonaje camara = Objeto("Main Camera", 0f, 0f).AddComponent<SeguirPersonaje>();
        camara.personaje = personaje.transform;
        // Limits run from x 0 to 10 and y 0 to 5.
        camara.limites = new Rect(0f, 0f, 10f, 5f);
        Time.RunFrame(0.02f);
        // With the character at (2, 1), the camera settles at (8, 5) after one frame.
        Assert.Equal(new Vector3(8f, 5f, 0f), camara.transform.position);
        personaje.transform.position = new Vector3(20f, -8f, 0f);
        Time.RunFrame(0.02f);
        // With the character at (20, -8), far outside the limits, the camera stops at the
        // rectangle's corner (10, 0).
        Assert.Equal(new Vector3(10f, 0f, 0f), camara.transform.position);

        // Centring moves the camera gradually to the character, ignoring the limits: it is partway
        // there after 0.3 s and exactly on it by 2.1 s, when siguiendo turns off.
        camara.CentrarenPersonaje();
        Correr(0.3f);
        Assert.InRange(camara.transform.position.x, 15f, 19.9f);
        Correr(1.8f);
        Assert.Equal(new Vector3(20f, -8f, 0f), camara.transform.position);
        Assert.False(camara.siguiendo);
    }

    [Fact]
    public void ElJefeSeMueveDisparaYMuereConUnImpacto()
    {
        Escena("Boss Doctor");
        GameObject jugador = Objeto("Jugador", -8f, 0f, "Player");
        jugador.AddComponent<Rigidbody2D>();
        GameObject boss = Objeto("Boss", 6f, 0f);
        boss.AddComponent<Animator>();
        // The ball template is switched off, so FindObjectsOfType, which skips inactive objects,
        // finds only the balls fired from it.
        GameObject bola = Objeto("Bola", 0f, 0f);
        bola.AddComponent<MovimientoBola>().speed = 5;
        bola.SetActive(false);
        bossdisparo disparo = boss.AddComponent<bossdisparo>();
        disparo.bola = bola;
        disparo.tiempoDisparo = 1f;
        bosstest movimiento = boss.AddComponent<bosstest>();
        MuerteBossFinal muerte = Objeto("Muerte", 0f, 0f).AddComponent<MuerteBossFinal>();
        Caja(muerte.gameObject, 2f, 2f, true);
        muerte.Boss = boss;
        muerte.Player = jugador;
        muerte.bd = disparo;
        muerte.bt = movimiento;
        muerte.bolaverde = Objeto("bolaverde", 6f, 0f);
        muerte.sonidobola = muerte.gameObject.AddComponent<AudioSource>();
        muerte.muertesec = muerte.gameObject.AddComponent<AudioSource>();

        Correr(1.1f);
        // After 1.1 s the boss has risen to between 1.5 and 2.1, and with tiempoDisparo 1 a first
        // ball exists.
        Assert.InRange(boss.transform.position.y, 1.5f, 2.1f);
        GameObject primera = ((MovimientoBola)Object.FindObjectsOfType(typeof(MovimientoBola))[0]).gameObject;
        Correr(0.5f);
        // The ball travels from the boss at x 6 towards -x, at speed 5.
        Assert.InRange(primera.transform.position.x, 2.5f, 5f);
        // The fired ball is gone between 1.3 and 1.6 s later.
        Assert.InRange(Hasta(() => primera == null, 3f), 1.3f, 1.6f);

        // An arrow tagged "BossFinal" falls from y 2 into the death script's 2 by 2 box, which
        // starts the death within 1 s.
        GameObject flecha = Objeto("Flecha", 0f, 2f, "BossFinal");
        flecha.AddComponent<Rigidbody2D>();
        Caja(flecha, 0.5f, 0.5f, false);
        Hasta(() => boss.GetComponent<Animator>().GetBool("Muerte"), 1f);
        // Death mutes the ball sound, hides the green ball, plays the death sound and switches off
        // shooting and moving.
        Assert.Equal(0f, muerte.sonidobola.volume);
        Assert.False(muerte.bolaverde.activeSelf);
        Assert.True(muerte.muertesec.isPlaying);
        Assert.False(disparo.enabled || movimiento.enabled);
        float altura = boss.transform.position.y;
        int bolas = Object.FindObjectsOfType(typeof(MovimientoBola)).Length;
        Correr(1.5f);
        // After death, the boss holds its height and the balls in flight dwindle with no new ones
        // fired.
        Assert.Equal(altura, boss.transform.position.y);
        Assert.True(Object.FindObjectsOfType(typeof(MovimientoBola)).Length < bolas);

        // The boss is switched off 2.45 to 2.6 s after death, and the player's body stops being
        // simulated.
        Assert.InRange(Hasta(() => !boss.activeSelf, 4f), 2.45f, 2.6f);
        Assert.False(jugador.GetComponent<Rigidbody2D>().simulated);
    }

    [Fact]
    public void LaZonaMortalDestruyeLoQueCaeYPausaConElJugador()
    {
        // The kill zone lies 3 units down and is 10 wide. The rock and the player both fall into
        // it; the rock is destroyed, while the player is kept and Debug.Break is logged.
        Caja(Objeto("Abismo", 0f, -3f), 10f, 1f, true).gameObject.AddComponent<Destructor>();
        GameObject roca = Objeto("Roca", -2f, 0f);
        roca.AddComponent<Rigidbody2D>();
        Caja(roca, 0.5f, 0.5f, false);
        GameObject jugador = Jugador(2f, 0f);

        Correr(1f);
        Assert.True(roca == null);
        Assert.True(jugador != null);
        Assert.Contains("Debug.Break: the game paused", salida.ToString());
    }

    [Fact]
    public void LaNieveCambiaUnaSolaVez()
    {
        GameObject grupo = Objeto("Grupo", 0f, 0f);
        GameObject nieve1 = Objeto("nieve1", 0f, 0f), nieve2 = Objeto("nieve2", 0f, 0f);
        // Both snow objects sit under one parent, only nieve1 starts active, and the entry zone
        // lies under the player.
        nieve1.transform.parent = nieve2.transform.parent = grupo.transform;
        nieve2.SetActive(false);
        Caja(Objeto("Entrada", 0f, -3f), 4f, 1f, true).gameObject.AddComponent<Grupo>();
        Jugador(0f, 0f);

        Correr(1f);
        Assert.False(nieve1.activeSelf);
        Assert.True(nieve2.activeSelf);
        // With nieve1 switched back on, a second player entering leaves it on, so the swap happens
        // only once.
        nieve1.SetActive(true);
        Jugador(1f, 0f);
        Correr(1f);
        Assert.True(nieve1.activeSelf);
    }

    [Fact]
    public void ElBotonDeLogrosPideEntrarYLuegoLosMuestra()
    {
        GameObject boton = Objeto("Logros", 0f, 0f);
        AudioSource sonido = boton.AddComponent<AudioSource>();
        Logros logros = boton.AddComponent<Logros>();
        // One frame runs before the first click.
        Time.RunFrame(0.02f);

        logros.OnMouseDown();
        Assert.True(sonido.isPlaying);
        Assert.Contains("sign-in asked for", salida.ToString());
        Assert.DoesNotContain("achievements screen", salida.ToString());

        // Once a user counts as signed in, a click opens the achievements screen.
        Social.conectado = true;
        logros.OnMouseDown();
        Assert.Contains("achievements screen asked for", salida.ToString());
    }

    [Fact]
    public void ElBotonCreceAlPulsarYVuelveASuTamano()
    {
        ReducirBoton boton = Objeto("Boton", 0f, 0f).AddComponent<ReducirBoton>();
        // ReducirTamano scales the button to 1.1, and ResetTamano returns it to 1.
        boton.ReducirTamano();
        Assert.Equal(1.1f, boton.transform.localScale.x, 4);
        boton.ResetTamano();
        Assert.Equal(1f, boton.transform.localScale.y, 4);
    }
}
