/*
 * Tests that coins in each tower world are counted, shown picking up, hidden, written to the save
 * file and stay taken when the level reloads, and that progress returns after a new run. Each test
 * starts from the reset state that Prueba sets up.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Escenas;

public class MonedasTests : Prueba
{
    /// <summary>
    /// Three coin positions go to Monedas&lt;T&gt;, three units apart at height 0.5, starting at x;
    /// for x = 10 they are 10, 13 and 16.
    /// </summary>
    static GameObject[] Fila<T>(int mundo, float x) where T : MonoBehaviour
    {
        Gestores();
        return Monedas<T>(mundo, new Vector3(x, 0.5f, 0f), new Vector3(x + 3f, 0.5f, 0f), new Vector3(x + 6f, 0.5f, 0f));
    }

    static void TomarYVolver<T>(int mundo) where T : MonoBehaviour
    {
        string nivel = "Torre " + mundo + "-1";
        Escena(nivel);
        GameObject[] monedas = Fila<T>(mundo, 0f);
        Jugador(0f, 0.5f);
        // A single 0.02 s frame with the player standing on the first coin is enough to count it.
        Time.RunFrame(0.02f);

        Assert.Equal(mundo, ui.monedas);
        Assert.True(monedas[3].activeSelf);
        Assert.True(monedas[0].GetComponent<Animator>().GetBool("Moneda"));
        Assert.True(monedas[0].GetComponent<AudioSource>().isPlaying);
        // That is about 30 frames at 0.02 s, and the coin is expected to be hidden by then.
        Correr(0.6f);
        Assert.False(monedas[0].activeSelf);
        // For world 2 this reads the static field moneda121 of T by reflection.
        Assert.True(typeof(T).GetField("moneda1" + mundo + "1").GetValue(null) is true);
        Assert.Contains("\"moneda1" + mundo + "1_collected\":true", File.ReadAllText(Archivo));

        Escena(nivel);
        monedas = Fila<T>(mundo, 10f);
        Time.RunFrame(0.02f);
        // After the reload, the taken coin is expected to start hidden while the rest are expected
        // active.
        Assert.Equal(new[] { false, true, true, true, false, false }, monedas.Select(m => m.activeSelf));
    }

    [Fact]
    public void LasMonedasDeCadaMundoSeCuentanSeGuardanYQuedanTomadas()
    {
        TomarYVolver<CoinsStage1>(1);
        TomarYVolver<CoinsStage2>(2);
        TomarYVolver<CoinsStage3>(3);
        TomarYVolver<CoinsStage4>(4);
    }

    [Fact]
    public void MonedaCuentaCadaMonedaYLaEscondeDespues()
    {
        Escena("Torre 1-1");
        Suelo(0f, 20f);
        GameObject[] monedas = { Objeto("Moneda111", 0f, 0.5f, "Moneda111"), Objeto("Moneda211", 5f, 0.5f, "Moneda211") };
        GameObject[] iconos = { Objeto("monedainterfaz111", 0f, 0f), Objeto("monedainterfaz211", 0f, 0f) };
        foreach (GameObject moneda in monedas)
        {
            moneda.AddComponent<Animator>();
            moneda.AddComponent<AudioSource>();
            Caja(moneda, 0.5f, 0.5f, true);
            Moneda script = moneda.AddComponent<Moneda>();
            // Every Moneda script holds both coins and both icons, so either script can act on
            // either one.
            script.Moneda111 = monedas[0];
            script.Moneda211 = monedas[1];
            script.monedainterfaz111 = iconos[0];
            script.monedainterfaz211 = iconos[1];
        }
        // The first icon starts hidden, so seeing it active shows that the pickup turned it on.
        iconos[0].SetActive(false);
        GameObject jugador = Jugador(0f, 0.5f);
        Time.RunFrame(0.02f);

        Assert.Equal(1, Moneda.moneda);
        Assert.Equal(1, Moneda.monedaestenivel);
        Assert.Equal(new[] { 1 }, Moneda.monedascogidas);
        Assert.True(iconos[0].activeSelf);
        Correr(0.5f);
        Assert.True(monedas[0].activeSelf);
        Correr(1.5f);
        Assert.False(monedas[0].activeSelf);

        // Moving the player onto the second coin adds it to the same count and list.
        jugador.transform.position = new Vector3(5f, 0.5f, 0f);
        Time.RunFrame(0.02f);
        Assert.Equal(2, Moneda.moneda);
        Assert.Equal(new[] { 1, 2 }, Moneda.monedascogidas);
        Correr(2f);
        Assert.False(monedas[1].activeSelf);
    }

    [Fact]
    public void ElProgresoVuelveEnCadaEscenaYEnUnaPartidaNueva()
    {
        // Dispose unhooks Construir after each test.
        SceneManager.sceneLoaded += Construir;
        SceneManager.LoadScene("Torre 1-1");
        Hasta(() => SceneManager.GetActiveScene().name == "Seleccion nivel 1", 12f);
        Assert.Equal(2, ui.monedas);
        Hasta(() => SelectorDeNivelMundo1.mundo11, 3f);

        // NuevaPartida resets the static fields but leaves the save file on disk.
        NuevaPartida();
        Escena("Seleccion nivel 1");
        Assert.Equal(2, ui.monedas);
        Assert.True(CoinsStage1.moneda111);
        Assert.False(CoinsStage1.moneda211);
        Assert.True(CoinsStage1.moneda311);
        Assert.True(SelectorDeNivelMundo1.mundo11);
    }
}
