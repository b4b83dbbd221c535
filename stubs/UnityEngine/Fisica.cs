// Stand-in for the Unity engine's physics: 2D bodies fall and land on solid boxes, colliders that
// begin to overlap a trigger send OnTriggerEnter2D (OnTriggerEnter in 3D), and OverlapCircle finds a
// collider on a layer. Boxes ignore rotation and scale.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal abstract Vector3 Min { get; }
        internal abstract Vector3 Max { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        internal override Vector3 Min => new Vector3(transform.position.x - size.x / 2, transform.position.y - size.y / 2, 0f);
        internal override Vector3 Max => new Vector3(transform.position.x + size.x / 2, transform.position.y + size.y / 2, 0f);
    }

    public abstract class Collider : Behaviour
    {
        public bool isTrigger;
        internal abstract Vector3 Min { get; }
        internal abstract Vector3 Max { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
        internal override Vector3 Min => transform.position - size / 2;
        internal override Vector3 Max => transform.position + size / 2;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Every simulated body falls at this rate, with no gravityScale, mass or body type as in
        /// Unity.
        /// </summary>
        const float gravedad = -9.81f;
        static HashSet<(Component, Component)> contactos = new HashSet<(Component, Component)>();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Activos<Collider2D>().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Distancia(point, c.Min, c.Max) <= radius);

        static float Distancia(Vector2 p, Vector3 min, Vector3 max)
        {
            float dx = Math.Max(Math.Max(min.x - p.x, p.x - max.x), 0f), dy = Math.Max(Math.Max(min.y - p.y, p.y - max.y), 0f);
            return MathF.Sqrt(dx * dx + dy * dy);
        }

        static List<T> Activos<T>() where T : Component =>
            Motor.objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes).OfType<T>().Where(c => !(c is Behaviour b) || b.enabled).ToList();

        /// <summary>
        /// Runs once per frame with that frame's deltaTime, between FixedUpdate and Update, where
        /// Unity steps physics at a fixed interval, zero or more times a frame.
        /// </summary>
        internal static void Paso()
        {
            float dt = Time.deltaTime;
            List<Collider2D> cajas = Activos<Collider2D>();
            foreach (Rigidbody2D cuerpo in Activos<Rigidbody2D>().Where(c => c.simulated))
            {
                cuerpo.velocity.y += gravedad * dt;
                Collider2D propia = cajas.FirstOrDefault(c => c.gameObject == cuerpo.gameObject && !c.isTrigger);
                float pie = propia == null ? 0f : propia.Min.y;
                cuerpo.transform.position += new Vector3(cuerpo.velocity.x * dt, cuerpo.velocity.y * dt, 0f);
                // A solid box holds a falling body whose feet were on or above its top.
                foreach (Collider2D suelo in cajas)
                {
                    // Bodies are only stopped from above, when landing on a top. Unlike Unity,
                    // there are no side or ceiling collisions.
                    if (propia != null && suelo != propia && !suelo.isTrigger && cuerpo.velocity.y <= 0f && pie >= suelo.Max.y - 0.001f
                        && propia.Min.y < suelo.Max.y && propia.Min.x < suelo.Max.x && suelo.Min.x < propia.Max.x)
                    {
                        cuerpo.transform.position += new Vector3(0f, suelo.Max.y - propia.Min.y, 0f);
                        cuerpo.velocity.y = 0f;
                    }
                }
            }
            HashSet<(Component, Component)> ahora = new HashSet<(Component, Component)>();
            Entradas(cajas.Select(c => ((Component)c, c.isTrigger, c.Min, c.Max)).ToList(), "OnTriggerEnter2D", true, ahora);
            // Unlike Unity, 3D triggers here fire without any Rigidbody, and neither dimension
            // sends Stay, Exit or collision messages.
            Entradas(Activos<Collider>().Select(c => ((Component)c, c.isTrigger, c.Min, c.Max)).ToList(), "OnTriggerEnter", false, ahora);
            contactos = ahora;
        }

        // In 2D one of the two needs a Rigidbody2D; the message reaches every script of both objects,
        // switched-off ones too.
        static void Entradas(List<(Component c, bool disparador, Vector3 min, Vector3 max)> cajas, string mensaje, bool conCuerpo, HashSet<(Component, Component)> ahora)
        {
            for (int i = 0; i < cajas.Count; i++)
            {
                for (int j = i + 1; j < cajas.Count; j++)
                {
                    var (a, b) = (cajas[i], cajas[j]);
                    bool cuerpo = !conCuerpo || a.c.GetComponent<Rigidbody2D>() != null || b.c.GetComponent<Rigidbody2D>() != null;
                    bool solapan = a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
                    if ((a.disparador || b.disparador) && cuerpo && solapan && a.c.gameObject != b.c.gameObject && ahora.Add((a.c, b.c)) && !contactos.Contains((a.c, b.c)))
                    {
                        Mensajes(a.c.gameObject, mensaje, b.c);
                        Mensajes(b.c.gameObject, mensaje, a.c);
                    }
                }
            }
        }

        static void Mensajes(GameObject o, string mensaje, Component otro)
        {
            foreach (MonoBehaviour b in o.componentes.OfType<MonoBehaviour>().ToList())
            {
                Motor.Mensaje(b, mensaje, otro);
            }
        }
    }
}
