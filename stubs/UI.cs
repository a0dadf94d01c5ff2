// Plain stand-in for the Unity engine: the UI, text, scene and editor types the scripts use. The
// UI components hold their values; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class RawImage : Component
    {
        public Rect uvRect = new Rect(new Vector2(0, 0), new Vector2(1, 1));
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();
    }

    public struct Scene
    {
        public GameObject[] GetRootGameObjects() => Player.roots.ToArray();
    }
}

namespace UnityEditor
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class MenuItem : System.Attribute
    {
        public string menuItem;

        public MenuItem(string itemName)
        {
            menuItem = itemName;
        }
    }
}

namespace UnityEditor.SceneManagement
{
    // Only so that Utils' using resolves.
    public static class EditorSceneManager
    {
    }
}
