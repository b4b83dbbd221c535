using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean game: no objects, the game's static fields as at start-up, no saved
/// file, nobody signed in, and the console written to salida.
/// </summary>
public abstract class Prueba : IDisposable
{
    protected static string Archivo => Path.Combine(Application.persistentDataPath, "gamestate.json");

    static readonly List<(FieldInfo campo, object valor)> inicial = typeof(UIManager).Assembly.GetTypes()
        .Where(t => t.Namespace == null || t.Namespace == "StateManager")
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(c => !c.IsInitOnly && !c.IsLiteral)
        .Select(c => (c, c.GetValue(null))).ToList();

    protected readonly StringWriter salida = new StringWriter();

    protected Prueba()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "juego-pruebas"));
        foreach (UnityEngine.Object objeto in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
        {
            UnityEngine.Object.Destroy(objeto);
        }
        Escena("Vacia");
        NuevaPartida();
        File.Delete(Archivo);
        Social.conectado = false;
        Console.SetOut(salida);
    }

    public void Dispose() => SceneManager.sceneLoaded -= Escenas.Construir;

    /// <summary>
    /// The game's static fields as a new run has them.
    /// </summary>
    protected static void NuevaPartida()
    {
        foreach (var (campo, valor) in inicial)
        {
            campo.SetValue(null, valor);
            (valor as IList)?.Clear();
        }
    }

    protected static void Escena(string nombre)
    {
        SceneManager.LoadScene(nombre);
        Time.RunFrame(0.02f);
    }

    protected static void Correr(float segundos)
    {
        for (float t = 0f; t < segundos; t += 0.02f)
        {
            Time.RunFrame(0.02f);
        }
    }

    /// <summary>
    /// Runs frames until the condition holds and returns the game time that took.
    /// </summary>
    protected static float Hasta(Func<bool> condicion, float maximo)
    {
        float inicio = Time.time;
        while (!condicion())
        {
            Assert.True(Time.time - inicio < maximo, "the condition did not come in time");
            Time.RunFrame(0.02f);
        }
        return Time.time - inicio;
    }

    protected static T Campo<T>(object objeto, string nombre) => (T)objeto.GetType().GetField(nombre).GetValue(objeto);
}
