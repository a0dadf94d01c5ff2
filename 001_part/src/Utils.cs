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
        // Only the first root object is searched; an empty scene makes objects[0] throw
        // IndexOutOfRangeException.
        Path[] integrations = objects[0].GetComponentsInChildren<Path>();

        foreach (Path integration in integrations)
        {
            integration.BuildPath();
        }
    }
}
