// Small working replacement for the iTween library: Hash, and MoveTo with x, y, time and the
// "easeOutExpo" ease, which moves the object there over that time, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 desde, hasta;
    float duracion, transcurrido;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable tabla = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            tabla[args[i]] = args[i + 1];
        }
        return tabla;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.desde = target.transform.position;
        tween.hasta = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), tween.desde.z);
        tween.duracion = Convert.ToSingle(args["time"]);
    }

    void Update()
    {
        transcurrido += Time.deltaTime;
        float t = transcurrido >= duracion ? 1f : 1f - MathF.Pow(2f, -10f * transcurrido / duracion);
        transform.position = desde + (hasta - desde) * t;
        if (t == 1f)
        {
            Destroy(this);
        }
    }
}
