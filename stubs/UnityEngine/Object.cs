// Stand-in for the Unity engine: Object and GameObject, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destruido;
        internal virtual bool Muerto => destruido;

        public static void Destroy(Object obj, float t = 0f) => Motor.destrucciones.Add((obj, Time.time + t));

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).conservar = true;

        public static Object[] FindObjectsOfType(Type type) =>
            Motor.objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.Prepend<Object>(o)).Where(type.IsInstanceOfType).ToArray();

        /// <summary>
        /// Only a GameObject original is handled here, and only its own components are copied, not
        /// its child objects. Unity also accepts a component as the original, returning the copy's
        /// matching component, and clones the whole hierarchy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject fuente = original as GameObject;
            GameObject copia = new GameObject(fuente.name + "(Clone)") { tag = fuente.tag, layer = fuente.layer, activo = fuente.activo };
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            copia.transform.localScale = fuente.transform.localScale;
            foreach (Component c in fuente.componentes.Where(c => !(c is Transform)))
            {
                copia.Anadir(c.GetType(), c);
            }
            copia.Despertar();
            return copia as T;
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = a is null || a.Muerto, bNulo = b is null || b.Muerto;
            return aNulo || bNulo ? aNulo && bNulo : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true, conservar;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            Motor.objetos.Add(this);
            transform = (Transform)Anadir(typeof(Transform), null);
        }

        public T AddComponent<T>() where T : Component
        {
            Component c = Anadir(typeof(T), null);
            Despertar();
            return (T)c;
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activo = value;
            if (value)
            {
                Despertar();
            }
            else
            {
                // Switching an object off stops the coroutines below it.
                foreach (MonoBehaviour b in Arbol().SelectMany(o => o.componentes).OfType<MonoBehaviour>())
                {
                    b.corrutinas.Clear();
                }
            }
        }

        /// <summary>
        /// The name is compared whole here, whereas Unity reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Motor.objetos.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        internal IEnumerable<GameObject> Arbol() => transform.hijos.SelectMany(h => h.gameObject.Arbol()).Prepend(this);

        internal GameObject Raiz() => transform.parent == null ? this : transform.parent.gameObject.Raiz();

        internal Component Anadir(Type tipo, Component fuente)
        {
            Component c = (Component)Activator.CreateInstance(tipo);
            c.gameObject = this;
            // What the editor's serializer gives: a copy's public fields come from its source; else a
            // string field is empty and an event field holds an empty event.
            foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object valor = campo.GetValue(fuente ?? c);
                if (valor == null && campo.FieldType == typeof(string)) valor = "";
                if (valor == null && campo.FieldType == typeof(UnityEvent)) valor = new UnityEvent();
                campo.SetValue(c, valor);
            }
            componentes.Add(c);
            return c;
        }

        // Awake reaches each script once, when its object is active.
        internal void Despertar()
        {
            foreach (MonoBehaviour b in Arbol().Where(o => o.activeInHierarchy).SelectMany(o => o.componentes).OfType<MonoBehaviour>().Where(b => !b.despierto).ToList())
            {
                b.despierto = true;
                Motor.Mensaje(b, "Awake");
            }
        }
    }
}
