/*
 * Tests for the map scenes. A world selector opens the next level after one is completed and saves
 * that it did. The last level of each world needs a coin count. The tower shows one more section
 * for each world finished in order. LoadOnTime waits a scene-specific time before loading the next
 * scene. Static flags on the selector classes carry progress between scenes, and reflection
 * reaches fields that share names across the four selectors.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Escenas;

public class MapaTests : Prueba
{
    [Fact]
    public void ElSelectorAbreElNivelSiguienteConSuAnimacionYLoGuarda()
    {
        // The completed level is set before the selector is built, so the selector reads it.
        SelectorDeNivelMundo1.nivelCompletado = "Torre 1-1";
        Escena("Seleccion nivel 1");
        SelectorDeNivelMundo1 selector = Selector<SelectorDeNivelMundo1>();
        Time.RunFrame(0.02f);

        // On the first frame, level 1-2 appears and its lock animations and sound start.
        Assert.True(selector.m12.activeSelf);
        Assert.True(selector.candado2.GetBool("candao1-2"));
        Assert.True(selector.desbloqueo2.GetBool("desbloqueo1-2"));
        Assert.True(selector.audiocandado.isPlaying);
        // mundo11 is set about 2 s later; on the next frame lock 12 hides, fco2 shows and the flag
        // is saved.
        Assert.InRange(Hasta(() => SelectorDeNivelMundo1.mundo11, 3f), 1.9f, 2.1f);
        Time.RunFrame(0.02f);
        Assert.False(selector.candado12.activeSelf);
        Assert.True(selector.fco2.activeSelf);
        Assert.Contains("\"mundo11_collected\":true", File.ReadAllText(Archivo));
    }

    /// <summary>
    /// For one world, tries one coin below the minimum and then exactly the minimum, after that
    /// world's third tower. For world 2, 9 coins keep candado14 showing, while 10 show m14 and set
    /// "candado1-4". The world's third flag is set either way, and the lock sound, stopped after
    /// the first frame, does not play again within 2.5 s.
    /// </summary>
    static void Umbral<T>(int mundo, int minimo) where T : MonoBehaviour
    {
        foreach (int monedas in new[] { minimo - 1, minimo })
        {
            Escena("Seleccion nivel " + mundo);
            NuevaPartida();
            typeof(T).GetField("nivelCompletado").SetValue(null, "Torre " + mundo + "-3");
            T selector = Selector<T>();
            ui.monedas = monedas;
            Time.RunFrame(0.02f);
            AudioSource candado = Campo<AudioSource>(selector, "audiocandado");
            candado.Stop();
            Correr(2.5f);

            Assert.False(candado.isPlaying);
            Assert.True(typeof(T).GetField("mundo" + mundo + "3").GetValue(null) is true);
            Assert.Equal(monedas < minimo, Campo<GameObject>(selector, "candado14").activeSelf);
            Assert.Equal(monedas >= minimo, Campo<GameObject>(selector, "m14").activeSelf);
            Assert.Equal(monedas >= minimo, Campo<Animator>(selector, "candado4").GetBool("candado1-4"));
        }
    }

    [Fact]
    public void ElUltimoNivelDeCadaMundoPideSusMonedas()
    {
        Umbral<SelectorDeNivelMundo1>(1, 5);
        Umbral<SelectorDeNivelMundo2>(2, 10);
        Umbral<SelectorDeNivelMundo3>(3, 15);
        Umbral<SelectorDeNivelMundo4>(4, 20);
    }

    /// <summary>
    /// Builds a tower whose public GameObject fields each get a new object named after the field.
    /// Only fondo1 and the candado objects start active, and one frame lets the tower apply the
    /// flags.
    /// </summary>
    static Torre Torre()
    {
        Escena("Torre");
        Torre torre = Objeto("Torre", 0f, 0f).AddComponent<Torre>();
        foreach (FieldInfo campo in typeof(Torre).GetFields().Where(c => c.FieldType == typeof(GameObject)))
        {
            GameObject objeto = Objeto(campo.Name, 0f, 0f);
            objeto.SetActive(campo.Name == "fondo1" || campo.Name.StartsWith("candado"));
            campo.SetValue(torre, objeto);
        }
        Time.RunFrame(0.02f);
        return torre;
    }

    [Fact]
    public void LaTorreMuestraUnaSeccionMasPorMundoTerminado()
    {
        // With world 1 done, section two, its red marker and its background show, lock 2 hides,
        // and section three stays locked.
        SelectorDeNivelMundo1.mundo14 = true;
        Torre torre = Torre();

        Assert.True(torre.dos.activeSelf);
        Assert.True(torre.rojo2.activeSelf);
        Assert.False(torre.candado2.activeSelf);
        Assert.True(torre.fondo2.activeSelf);
        Assert.False(torre.fondo1.activeSelf);
        Assert.False(torre.tres.activeSelf);
        Assert.True(torre.candado3.activeSelf);
    }

    [Fact]
    public void LasSeccionesDeLaTorreSeSumanSoloEnOrden()
    {
        // Worlds 2 and 3 done without world 1 add nothing. With all three done, only fondo4 is
        // showing, sections two to four are open and every lock is gone.
        SelectorDeNivelMundo2.mundo24 = true;
        SelectorDeNivelMundo3.mundo34 = true;
        Torre torre = Torre();
        Assert.True(torre.fondo1.activeSelf);
        Assert.False(torre.tres.activeSelf);

        SelectorDeNivelMundo1.mundo14 = true;
        torre = Torre();
        Assert.Equal(new[] { false, false, false, true }, new[] { torre.fondo1, torre.fondo2, torre.fondo3, torre.fondo4 }.Select(f => f.activeSelf));
        Assert.True(torre.dos.activeSelf && torre.tres.activeSelf && torre.cuatro.activeSelf);
        Assert.False(torre.candado2.activeSelf || torre.candado3.activeSelf || torre.candado4.activeSelf);
    }

    /// <summary>
    /// How long the scene's LoadOnTime takes to load the next one.
    /// </summary>
    float Espera(string escena, string siguiente)
    {
        Escena(escena);
        Objeto("LoadOnTime", 0f, 0f).AddComponent<LoadOnTime>();
        // Gives up after 20 s of game time.
        return Hasta(() => SceneManager.GetActiveScene().name == siguiente, 20f);
    }

    [Fact]
    public void LaPresentacionLlevaAlTitulo()
    {
        // The intro scene leads to the title after about 4 s without asking for an ad.
        Assert.InRange(Espera("Gorila Games", "Pantalla Título"), 3.95f, 4.1f);
        Assert.DoesNotContain("interstitial", salida.ToString());
    }

    [Fact]
    public void CadaEscenaEsperaSuTiempoYLosJefesPidenElAnuncio()
    {
        // Example waits: 3 s from level 3-2 to its selector, 9 s from a boss scene to level 1-4,
        // and 17 s from level 4-4 to the post-boss scene. salida keeps all output, so the check
        // after them shows none of these asked for an ad.
        Assert.InRange(Espera("Torre 3-2", "Seleccion nivel 3"), 2.95f, 3.1f);
        Assert.InRange(Espera("Boss Sierra", "Torre 1-4"), 8.95f, 9.1f);
        Assert.InRange(Espera("Torre 4-4", "Post Boss Doctor"), 16.95f, 17.1f);
        Assert.DoesNotContain("interstitial", salida.ToString());
        // After "Post Boss Nieve", the load into the tower comes after 11 s, and an interstitial
        // ad is asked for.
        Assert.InRange(Espera("Post Boss Nieve", "Torre"), 10.95f, 11.1f);
        Assert.Contains("interstitial ad asked for", salida.ToString());
    }
}
