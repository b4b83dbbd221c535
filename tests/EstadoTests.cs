/*
 * Tests for StateManagerScript, which stores points and collected-item flags keyed by user, world
 * and level through static calls. It saves them as nested JSON to Archivo and reads that file back
 * when a new instance is created. Also covered are the single-instance rule, CollectOnEnter
 * marking an item when a body with the right tag enters it in 2D or 3D, and CollectableVisibility
 * showing an icon once its item is collected.
 */
using System.IO;
using StateManager;
using UnityEngine;
using Xunit;
using static Escenas;

public class EstadoTests : Prueba
{
    [Fact]
    public void ElEstadoGuardaPuntosYObjetosPorUsuarioMundoYNivel()
    {
        StateManagerScript estado = Objeto("StateManager", 0f, 0f).AddComponent<StateManagerScript>();
        int avisos = 0;
        // The points event is not raised inside SetPoints; it fires once, on the next frame.
        estado.OnPointsAwarded.AddListener(() => avisos++);
        StateManagerScript.SetPoints(7f, "1-2", "mundo1", "ana");
        StateManagerScript.SetItemCollected("llave", true, "1-2", "mundo1", "ana");
        Assert.Equal(0, avisos);
        Time.RunFrame(0.02f);
        Assert.Equal(1, avisos);
        // Another user, or another level, reads the defaults 0 and false.
        Assert.Equal(0f, StateManagerScript.GetPoints("1-2", "mundo1", "luis"));
        Assert.False(StateManagerScript.GetItemCollected("llave", "1-1", "mundo1", "ana"));
        StateManagerScript.Save();
        // The file nests user, then world, then level; an item is stored as "<name>_collected".
        Assert.Contains("\"ana\":{\"mundo1\":{\"1-2\":{\"points\":7.0,\"llave_collected\":true}", File.ReadAllText(Archivo));

        // A second instance is destroyed within a frame, and the first stays the instance.
        GameObject copia = Objeto("StateManager", 0f, 0f);
        copia.AddComponent<StateManagerScript>();
        Time.RunFrame(0.02f);
        Assert.True(copia == null);
        Assert.Same(estado, StateManagerScript.instance);

        Escena("Vacia");
        NuevaPartida();
        // A new instance made in a fresh game reads the saved values back from the file.
        Objeto("StateManager", 0f, 0f).AddComponent<StateManagerScript>();
        Assert.Equal(7f, StateManagerScript.GetPoints("1-2", "mundo1", "ana"));
        Assert.True(StateManagerScript.GetItemCollected("llave", "1-2", "mundo1", "ana"));
    }

    [Fact]
    public void ElEstadoLeeElArchivoGuardadoOEmpiezaVacio()
    {
        // The calls without arguments read the entries stored under "default" for user, world and
        // level.
        File.WriteAllText(Archivo, "{\"default\":{\"default\":{\"default\":{\"points\":4.0,\"cofre_collected\":true}}}}");
        Objeto("StateManager", 0f, 0f).AddComponent<StateManagerScript>();
        Assert.Equal(4f, StateManagerScript.GetPoints());
        Assert.True(StateManagerScript.GetItemCollected("cofre"));

        Escena("Vacia");
        NuevaPartida();
        // With no file, a new instance starts empty.
        File.Delete(Archivo);
        Objeto("StateManager", 0f, 0f).AddComponent<StateManagerScript>();
        Assert.Equal(0f, StateManagerScript.GetPoints());
        Assert.False(StateManagerScript.GetItemCollected("cofre"));
    }

    /// <summary>
    /// Sets up a state manager and a 1 by 1 item box at the origin that records "llave" when a body
    /// tagged etiqueta enters it.
    /// </summary>
    static StateManager.CollectOnEnter Coleccionable(string etiqueta)
    {
        Objeto("StateManager", 0f, 0f).AddComponent<StateManagerScript>();
        GameObject objeto = Objeto("Llave", 0f, 0f);
        Caja(objeto, 1f, 1f, true);
        StateManager.CollectOnEnter recoger = objeto.AddComponent<StateManager.CollectOnEnter>();
        recoger.itemName = "llave";
        recoger.characterTag = etiqueta;
        return recoger;
    }

    /// <summary>
    /// Drops a body with the given tag from y 1.5 onto the item at the origin and runs 0.6 s.
    /// </summary>
    static void Caer(string tag)
    {
        GameObject cuerpo = Objeto("Cuerpo", 0f, 1.5f, tag);
        cuerpo.AddComponent<Rigidbody2D>();
        Caja(cuerpo, 0.5f, 0.5f, false);
        Correr(0.6f);
    }

    [Fact]
    public void AlRecogerseUnObjetoSeMarcaYSuVisibilidadSeActualiza()
    {
        Coleccionable("Player");
        // The icon sits at x 5, away from the falling body. It is hidden after the first frame
        // while the item is uncollected, and shown once the item is collected.
        GameObject icono = Objeto("Icono llave", 5f, 0f);
        icono.AddComponent<StateManager.CollectableVisibility>().itemName = "llave";
        Time.RunFrame(0.02f);
        Assert.False(icono.activeSelf);

        Caer("Player");
        Assert.True(StateManagerScript.GetItemCollected("llave"));
        Assert.True(icono.activeSelf);
    }

    [Fact]
    public void SoloLaEtiquetaPedidaRecogeSalvoSiEstaVacia()
    {
        Coleccionable("Player");
        Caer("Enemigo");
        Assert.False(StateManagerScript.GetItemCollected("llave"));

        Escena("Vacia");
        // With an empty tag, any tag collects, so even "Enemigo" does.
        Coleccionable("");
        Caer("Enemigo");
        Assert.True(StateManagerScript.GetItemCollected("llave"));

        Escena("Vacia");
        // Resets the flag so the 3D check starts from false.
        StateManagerScript.SetItemCollected("llave", false);
        GameObject objeto = Objeto("Llave 3D", 0f, 0f);
        objeto.AddComponent<BoxCollider>().isTrigger = true;
        objeto.AddComponent<StateManager.CollectOnEnter>().itemName = "llave";
        GameObject personaje = Objeto("Personaje 3D", 0f, 3f, "Enemigo");
        personaje.AddComponent<BoxCollider>();
        Time.RunFrame(0.02f);
        Assert.False(StateManagerScript.GetItemCollected("llave"));
        // Only once the character overlaps the trigger at the origin does the next frame mark the
        // item.
        personaje.transform.position = Vector3.zero;
        Time.RunFrame(0.02f);
        Assert.True(StateManagerScript.GetItemCollected("llave"));
    }
}
