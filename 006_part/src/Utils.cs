using UnityEditor;
using UnityEngine;

public class Utils
{
    /// <summary>
    /// MenuItem requires a static method; Unity lists it under "Utils".
    /// </summary>
    [MenuItem("Utils/Load path")]
    public static void SetTestModeOn()=> Debug.Log($"Project path is: {Application.dataPath}");
}
