/*
 * Adds an editor menu command that collects the Path components under the active scene's root
 * objects and calls BuildPath on each one.
 */
using System.Linq;
using UnityEditor;
using UnityEngine;
using UnityEditor.SceneManagement;
using UnityEngine.SceneManagement;

public class Utils
{
    [MenuItem("Utils/Load path")]
    public static void LoadPath()
    {
        GameObject[] objects = SceneManager.GetActiveScene().GetRootGameObjects();
        // Every root object is searched; an empty scene builds nothing.
        Path[] paths = objects.SelectMany(o => o.GetComponentsInChildren<Path>()).ToArray();

        // Inactive Path objects are not rebuilt, because GetComponentsInChildren is called without
        // includeInactive.
        foreach (Path path in paths)
        {
            path.BuildPath();
        }
    }
}
