// Stand-in for the Unity engine: the frame loop that sends the scripts their messages, with Time,
// Input, KeyCode, Debug and Application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Motor
    {
        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<(Object obj, float cuando)> destrucciones = new List<(Object, float)>();
        internal static readonly List<Invocacion> invocaciones = new List<Invocacion>();
        internal static int frame;

        // Messages are found by name, private ones too.
        internal static void Mensaje(Component c, string nombre, params object[] argumentos) =>
            c.GetType().GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, argumentos, null);

        static List<MonoBehaviour> Comportamientos() => objetos.SelectMany(o => o.componentes).OfType<MonoBehaviour>().ToList();

        static bool Listo(MonoBehaviour b) => !b.Muerto && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Frame(float segundos, KeyCode[] teclas)
        {
            frame++;
            Time.deltaTime = segundos * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.pulsadas = teclas;
            foreach (MonoBehaviour b in Comportamientos().Where(b => Listo(b) && !b.iniciado))
            {
                b.iniciado = true;
                Mensaje(b, "Start");
            }
            // FixedUpdate runs exactly once per frame with the frame's deltaTime, unlike Unity's
            // fixed-length steps.
            foreach (MonoBehaviour b in Comportamientos()) if (Listo(b) && b.iniciado) Mensaje(b, "FixedUpdate");
            Physics2D.Paso();
            foreach (MonoBehaviour b in Comportamientos()) if (Listo(b) && b.iniciado) Mensaje(b, "Update");
            foreach (MonoBehaviour b in Comportamientos())
            {
                foreach (Corrutina c in b.corrutinas.ToList())
                {
                    if (!b.Muerto && b.gameObject.activeInHierarchy && b.corrutinas.Contains(c) && c.frame < frame && Time.time >= c.hasta) c.Avanzar(b);
                }
            }
            foreach (Invocacion i in invocaciones.ToList())
            {
                if (i.dueno.Muerto)
                {
                    invocaciones.Remove(i);
                }
                else if (Time.time >= i.cuando)
                {
                    if (i.cada > 0) i.cuando += i.cada; else invocaciones.Remove(i);
                    Mensaje(i.dueno, i.metodo);
                }
            }
            foreach (var d in destrucciones.ToList().Where(d => Time.time >= d.cuando))
            {
                destrucciones.Remove(d);
                Destruir(d.obj);
            }
            SceneManager.Cargar();
            Input.pulsadas = new KeyCode[0];
        }

        internal static void Destruir(Object obj)
        {
            if (obj is GameObject o)
            {
                o.transform.parent?.hijos.Remove(o.transform);
                foreach (GameObject d in o.Arbol().ToList())
                {
                    d.destruido = true;
                    objetos.Remove(d);
                }
            }
            else if (obj is Component c)
            {
                c.destruido = true;
                c.gameObject.componentes.Remove(c);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// The one member Unity does not have: runs one frame of this length, with these keys and
        /// mouse buttons pressed in it.
        /// </summary>
        public static void RunFrame(float seconds, params KeyCode[] pressed) => Motor.Frame(seconds, pressed);
    }

    /// <summary>
    /// Only three keys exist here, against Unity's full set.
    /// </summary>
    public enum KeyCode { None = 0, A = 97, Mouse0 = 323 }

    public static class Input
    {
        internal static KeyCode[] pulsadas = new KeyCode[0];

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static bool GetKeyDown(KeyCode key) => pulsadas.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        /// <summary>
        /// Only writes a line, while Unity pauses the editor.
        /// </summary>
        public static void Break() => Console.WriteLine("Debug.Break: the game paused");
    }

    public static class Application
    {
        /// <summary>
        /// The folder in UNITY_PERSISTENT_DATA_PATH, else one in the temp folder.
        /// </summary>
        public static string persistentDataPath => Directory.CreateDirectory(
            Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "unity-persistent-data")).FullName;
    }
}
