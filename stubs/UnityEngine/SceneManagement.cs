// Stand-in for the Unity engine's scene loading: a load at the end of the frame destroys what
// DontDestroyOnLoad did not keep and raises sceneLoaded, where the host builds the new scene.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        internal Scene(string name) { this.name = name; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene activa;
        static string pendiente;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => activa;

        public static void LoadScene(string sceneName) => pendiente = sceneName;

        internal static void Cargar()
        {
            if (pendiente == null) return;
            activa = new Scene(pendiente);
            pendiente = null;
            foreach (GameObject o in Motor.objetos.ToList().Where(o => !o.Raiz().conservar))
            {
                Motor.Destruir(o);
            }
            sceneLoaded?.Invoke(activa, LoadSceneMode.Single);
        }
    }
}
