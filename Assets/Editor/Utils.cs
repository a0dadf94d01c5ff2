using System.Linq;
using UnityEditor;
using UnityEngine;
using UnityEditor.SceneManagement;
using UnityEngine.SceneManagement;

public class Utils
{
    /// <summary>
    /// Menu path differs from the method name.
    /// </summary>
    [MenuItem("Utils/Load path")]
    public static void SetTestModeOn()
    {
        Scene currentScene = SceneManager.GetActiveScene();

        GameObject[] objects = currentScene.GetRootGameObjects();
        // Every root object is searched; an empty scene builds nothing.
        Path[] integrations = objects.SelectMany(o => o.GetComponentsInChildren<Path>()).ToArray();

        foreach (Path integration in integrations)
        {
            integration.BuildPath();
        }
    }
}
