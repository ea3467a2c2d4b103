// Stand-in for the Unity modules the scripts use beside UnityEngine: scene loading, UI and TextMesh Pro.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static System.Action<string> constructor;

        public static void LoadScene(string nombre)
        {
            // Builds at once, unlike Unity, which finishes loading on the next frame.
            Motor.objetos.Clear();
            Motor.corrutinas.Clear();
            constructor(nombre);
        }
    }
}

namespace UnityEngine.UI
{
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
