/*
 * Tests for the runner, ControlarPersonaje, and its key-driven variant, Controlar2. Each test
 * builds a level over a floor, then advances the clock with Correr, Hasta and single Time.RunFrame
 * calls, pressing a jump key for one 0.02 s frame at a time. They check the start delay, jumping
 * and double jumping, turning marks, and what touching a "Victory" object does. On victory the
 * runner is switched off, the scene loader is switched on, the level is recorded in the world
 * selectors' static fields and the save file, and the selector scene follows.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Escenas;

public class CorredorTests : Prueba
{
    /// <summary>
    /// Shared setup: a scene with the given name, a floor, and a runner at x 0, y 0.5, handed the
    /// LoadOnTime from Gestores as the loader it switches on when it wins.
    /// </summary>
    static ControlarPersonaje Nivel(string nombre)
    {
        Escena(nombre);
        Suelo(10f, 40f);
        return Corredor(0f, 0.5f, ui, Gestores());
    }

    [Fact]
    public void ElCorredorArrancaSaltaLlegaALaMetaYVuelveAlSelector()
    {
        ControlarPersonaje corredor = Nivel("Torre 1-1");
        Caja(Objeto("Meta", 12f, 0.5f, "Victory"), 1f, 2f, true);

        // Hasta's result, the time waited, shows the runner stays at x 0 until between 1.2 and 1.3
        // s, so it does not start running at once.
        Assert.InRange(Hasta(() => corredor.transform.position.x > 0f, 2f), 1.2f, 1.3f);
        // One 0.02 s frame with the left mouse button down is the jump input.
        Time.RunFrame(0.02f, KeyCode.Mouse0);
        // Rising from the floor height of 0.5 past 1.5 shows the jump took effect.
        Hasta(() => corredor.transform.position.y > 1.5f, 0.5f);
        // salto drops back to 0 on landing, and the runner rests again at y 0.5 to two decimals.
        Hasta(() => corredor.salto == 0, 2f);
        Assert.Equal(0.5f, corredor.transform.position.y, 2);

        // The goal at x 12 is reached within 4 s; the Animator's "Victoria" flag marks the win.
        Hasta(() => corredor.GetComponent<Animator>().GetBool("Victoria"), 4f);
        Assert.False(corredor.enabled);
        Assert.True(corredor.cargarescena.enabled);
        Assert.True(corredor.audiovictory.isPlaying);
        // A win stores the level name in both the world 1 and the world 4 selector.
        Assert.Equal("Torre 1-1", SelectorDeNivelMundo1.nivelCompletado);
        Assert.Equal("Torre 1-1", SelectorDeNivelMundo4.nivelCompletado);
        // The save file gets a points entry written as a float, 0.0 here.
        Assert.Contains("\"points\":0.0", File.ReadAllText(Archivo));
        // The selector scene loads about 3 s after the win, 2.95 to 3.1 s.
        Assert.InRange(Hasta(() => SceneManager.GetActiveScene().name == "Seleccion nivel 1", 4f), 2.95f, 3.1f);
    }

    [Fact]
    public void LaMetaDeLaCuartaTorreDeUnMundoGuardaSuBandera()
    {
        // A fourth tower sets only its own world's flag: mundo24 here, while mundo14 and mundo34
        // stay false, and the flag is saved as mundo24_collected.
        ControlarPersonaje corredor = Nivel("Torre 2-4");
        Caja(Objeto("Meta", 2f, 0.5f, "Victory"), 1f, 2f, true);

        Hasta(() => !corredor.enabled, 3f);

        Assert.True(SelectorDeNivelMundo2.mundo24);
        Assert.False(SelectorDeNivelMundo1.mundo14);
        Assert.False(SelectorDeNivelMundo3.mundo34);
        Assert.Contains("\"mundo24_collected\":true", File.ReadAllText(Archivo));
    }

    [Fact]
    public void ElDobleSaltoValeUnaVezHastaAterrizar()
    {
        ControlarPersonaje corredor = Nivel("Torre 1-1");
        Rigidbody2D cuerpo = corredor.GetComponent<Rigidbody2D>();
        // 1.3 s gets past the start delay, so the runner is moving before the first jump.
        Correr(1.3f);

        Time.RunFrame(0.02f, KeyCode.Mouse0);
        Correr(0.2f);
        // A second press 0.2 s later, still in the air, is the double jump: salto reaches 2 and
        // doblesaltopermitido turns false.
        Time.RunFrame(0.02f, KeyCode.Mouse0);
        Assert.Equal(2, corredor.salto);
        Assert.False(corredor.doblesaltopermitido);
        Correr(0.2f);
        float velocidad = cuerpo.velocity.y;
        // A third press in the air gives no new upward push; the vertical speed keeps falling.
        Time.RunFrame(0.02f, KeyCode.Mouse0);
        Assert.True(cuerpo.velocity.y < velocidad);

        // On landing after a double jump, the double jump is allowed again, the roll sound plays
        // and "sueloDespuesDeDobleSalto" is set. The next press starts over at salto 1.
        Hasta(() => corredor.salto == 0, 3f);
        Assert.True(corredor.doblesaltopermitido);
        Assert.True(corredor.audioroll.isPlaying);
        Assert.True(corredor.GetComponent<Animator>().GetBool("sueloDespuesDeDobleSalto"));
        Time.RunFrame(0.02f, KeyCode.Mouse0);
        Assert.Equal(1, corredor.salto);
    }

    [Fact]
    public void LasMarcasGiranAlCorredorSoloMientrasCorre()
    {
        ControlarPersonaje corredor = Nivel("Torre 1-1");
        // The "izquierda" mark at x 0 overlaps the start point but is ignored because the runner
        // is not yet running. The runner then passes the "derecha" mark at x 3 going right, turns
        // at the "izquierda" mark at x 7, and turns back at x 3, so it ends between 3 and 4.2.
        Caja(Objeto("Marca", 0f, 0.5f, "izquierda"), 1f, 1f, true);
        Caja(Objeto("Marca", 3f, 0.5f, "derecha"), 1f, 1f, true);
        Caja(Objeto("Marca", 7f, 0.5f, "izquierda"), 1f, 1f, true);
        Rigidbody2D cuerpo = corredor.GetComponent<Rigidbody2D>();

        Hasta(() => corredor.transform.position.x > 1f, 2f);
        Assert.Equal(4f, corredor.velocidad);
        Hasta(() => cuerpo.velocity.x < 0f, 2f);
        // After the turn, the runner's right axis points along -x.
        Assert.Equal(-1f, (corredor.transform.rotation * Vector3.right).x, 3);
        Hasta(() => cuerpo.velocity.x > 0f, 2f);
        Assert.InRange(corredor.transform.position.x, 3f, 4.2f);
    }

    [Fact]
    public void ElCorredorDeLaTeclaASaltaYSoloGanaCorriendo()
    {
        // Controlar2 gets its fields by hand: a ground checker child named "ComprobadorSuelo", a
        // layer mask for the floor layer, speed 4, jump force 6, the loader, and one AudioSource
        // for all three sounds.
        Escena("Torre 1-1");
        Suelo(10f, 40f);
        LoadOnTime cargar = Gestores();
        GameObject jugador = Jugador(0f, 0.5f);
        Controlar2 control = jugador.AddComponent<Controlar2>();
        control.comprobadorSuelo = jugador.transform.Find("ComprobadorSuelo");
        control.mascaraSuelo = 1 << CapaSuelo;
        control.velocidad = 4f;
        control.fuerzaSalto = 6f;
        control.cargarescena = cargar;
        control.audioroll = control.audiocamara = control.audiovictory = jugador.AddComponent<AudioSource>();
        // A goal at x 0 overlaps the start point; the test expects it to count for nothing before
        // the runner moves, leaving nivelCompletado empty at 1.3 s.
        Caja(Objeto("Meta", 0f, 0.5f, "Victory"), 1f, 2f, true);
        Caja(Objeto("Meta", 8f, 0.5f, "Victory"), 1f, 2f, true);
        Rigidbody2D cuerpo = jugador.GetComponent<Rigidbody2D>();

        Correr(1.3f);
        Assert.True(control.enabled);
        Assert.Equal("", SelectorDeNivelMundo1.nivelCompletado);
        // The A key jumps, setting the vertical speed to exactly fuerzaSalto.
        Time.RunFrame(0.02f, KeyCode.A);
        Assert.Equal(6f, cuerpo.velocity.y);
        Correr(0.2f);
        // A second press in the air sets the vertical speed to 6 again instead of adding to it.
        Time.RunFrame(0.02f, KeyCode.A);
        Assert.Equal(6f, cuerpo.velocity.y);

        // The goal at x 8 is reached within 3 s and wins the level as ControlarPersonaje does.
        Hasta(() => !control.enabled, 3f);
        Assert.True(cargar.enabled);
        Assert.True(jugador.GetComponent<Animator>().GetBool("Victoria"));
        Assert.Equal("Torre 1-1", SelectorDeNivelMundo1.nivelCompletado);
    }
}
