// Stand-in for the Unity engine's Animator and audio: parameters are kept and can be read back,
// playing is a flag, and PlayClipAtPoint writes the clip's name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parametros = new Dictionary<string, object>();

        public void SetTrigger(string name) => parametros[name] = true;
        public void SetBool(string name, bool value) => parametros[name] = value;
        public void SetFloat(string name, float value) => parametros[name] = value;
        public void SetInteger(string name, int value) => parametros[name] = value;
        public bool GetBool(string name) => parametros.TryGetValue(name, out object valor) && (bool)valor;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("PlayClipAtPoint: " + clip.name);
    }

    public class AudioClip : Object
    {
    }
}
