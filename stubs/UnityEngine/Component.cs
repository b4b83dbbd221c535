// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (coroutines, Invoke) and Transform.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Muerto => destruido || gameObject.Muerto;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado;
        internal readonly List<Corrutina> corrutinas = new List<Corrutina>();

        /// <summary>
        /// Returns nothing here, where Unity returns a Coroutine. As in Unity, the routine runs to
        /// its first yield at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Corrutina c = new Corrutina { rutina = routine };
            corrutinas.Add(c);
            c.Avanzar(this);
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Motor.invocaciones.Add(new Invocacion { dueno = this, metodo = methodName, cuando = Time.time + time, cada = repeatRate });

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float segundos;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    internal class Corrutina
    {
        internal IEnumerator rutina;
        internal float hasta;
        internal int frame;

        // Runs to the next yield: null waits a frame, WaitForSeconds waits game time.
        internal void Avanzar(MonoBehaviour dueno)
        {
            frame = Motor.frame;
            if (!rutina.MoveNext()) dueno.corrutinas.Remove(this);
            else hasta = Time.time + ((rutina.Current as WaitForSeconds)?.segundos ?? 0f);
        }
    }

    internal class Invocacion
    {
        internal MonoBehaviour dueno;
        internal string metodo;
        internal float cuando, cada;
    }

    /// <summary>
    /// Position follows the parent (rotation and scale of a parent are not applied to its children).
    /// </summary>
    public class Transform : Component
    {
        Vector3 local;
        Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get => padre == null ? local : padre.position + local;
            set => local = padre == null ? value : value - padre.position;
        }

        public Transform parent
        {
            get => padre;
            set
            {
                Vector3 mundo = position;
                padre?.hijos.Remove(this);
                padre = value;
                value?.hijos.Add(this);
                position = mundo;
            }
        }

        /// <summary>
        /// Looks only at direct children with this exact name, while Unity's Transform.Find also
        /// takes paths such as "a/b".
        /// </summary>
        public Transform Find(string n) => hijos.FirstOrDefault(h => h.name == n);

        public void Translate(Vector3 translation) => position += rotation * translation;
    }
}
