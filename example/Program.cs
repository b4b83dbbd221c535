// The start: plays level 1-1 (the runner, its coins, one click to jump to the coin in the air, the
// goal) and then the world 1 selector until level 1-2 shows unlocked, printing what happens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Returns 0 as soon as level 1-2 shows unlocked, and 1 if that has not happened after all 1500
    /// frames, so the exit code tells whether the run got through.
    /// </summary>
    public static int Main()
    {
        Console.WriteLine("Game state folder (UNITY_PERSISTENT_DATA_PATH): " + Application.persistentDataPath);
        // Construir is added before Cargada, so each scene's objects, including Escenas.ui and the
        // coins, already exist when Cargada prints about them.
        SceneManager.sceneLoaded += Escenas.Construir;
        SceneManager.sceneLoaded += Cargada;
        SceneManager.LoadScene("Torre 1-1");

        bool clicado = false, saltado = false, victoria = false;
        HashSet<GameObject> contadas = new HashSet<GameObject>();
        // 1500 frames of 0.02 s give the run 30 s of game time to finish level 1-1 and reach the
        // selector.
        for (int frame = 0; frame < 1500; frame++)
        {
            // The player clicks once, a few units before the coin in the air.
            bool clic = !clicado && Escenas.corredor != null && Escenas.corredor.transform.position.x >= 6.5f;
            // Once set, clicado stays true, so only the first frame with the runner at x >= 6.5
            // carries the click.
            clicado |= clic;
            Time.RunFrame(0.02f, clic ? new[] { KeyCode.Mouse0 } : new KeyCode[0]);

            if (SceneManager.GetActiveScene().name == "Torre 1-1")
            {
                // Escenas.monedas holds just the three coins, since Take(3) drops the icons, so
                // each one has a BoxCollider2D. A coin counts as taken when it is still active but
                // its collider is off, and contadas.Add in the filter lets each coin print only
                // once.
                foreach (GameObject moneda in Escenas.monedas.Where(m => m.activeSelf && !m.GetComponent<BoxCollider2D>().enabled && contadas.Add(m)))
                {
                    Console.WriteLine($"{Time.time:0.00}s  coin {moneda.tag} taken at x = {Escenas.corredor.transform.position.x:0.0}; coins: {Escenas.ui.monedas}");
                }
                // Prints once, on the first frame that the runner's salto reads 1.
                if (!saltado && Escenas.corredor.salto == 1)
                {
                    saltado = true;
                    Console.WriteLine($"{Time.time:0.00}s  click: the runner jumps at x = {Escenas.corredor.transform.position.x:0.0}");
                }
                if (!victoria && Escenas.corredor.GetComponent<Animator>().GetBool("Victoria"))
                {
                    victoria = true;
                    Console.WriteLine($"{Time.time:0.00}s  victory at x = {Escenas.corredor.transform.position.x:0.0}: victory sound playing: {Escenas.corredor.audiovictory.isPlaying}, LoadOnTime on: {Escenas.corredor.cargarescena.enabled}");
                }
            }
            // Escenas.selector stays null until the selector scene is built, and the check needs
            // both the mundo11 flag and the shown m12 marker.
            if (Escenas.selector != null && SelectorDeNivelMundo1.mundo11 && Escenas.selector.m12.activeSelf)
            {
                Console.WriteLine($"{Time.time:0.00}s  level 1-2 unlocked: marker shown: {Escenas.selector.m12.activeSelf}, lock shown: {Escenas.selector.candado12.activeSelf}, lock animation: {Escenas.selector.candado2.GetBool("candao1-2")}, lock sound: {Escenas.selector.audiocandado.isPlaying}");
                string archivo = Path.Combine(Application.persistentDataPath, "gamestate.json");
                Console.WriteLine("Game state saved in " + archivo + ":");
                Console.WriteLine(File.ReadAllText(archivo));
                return 0;
            }
        }
        Console.WriteLine("Level 1-2 did not unlock.");
        return 1;
    }

    static void Cargada(Scene escena, LoadSceneMode modo)
    {
        Console.WriteLine($"{Time.time:0.00}s  scene loaded: {escena.name}; coins read back by its UIManager: {Escenas.ui.monedas}");
        if (escena.name == "Torre 1-1")
        {
            // The flags are in coin order, so tomadas[i] belongs to Escenas.monedas[i]. With none
            // taken, DefaultIfEmpty makes the line read "none".
            bool[] tomadas = { CoinsStage1.moneda111, CoinsStage1.moneda211, CoinsStage1.moneda311 };
            Console.WriteLine("       coins already taken in 1-1: " + string.Join(", ", Escenas.monedas.Where((m, i) => tomadas[i]).Select(m => m.tag).DefaultIfEmpty("none")));
        }
    }
}
