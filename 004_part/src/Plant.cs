using UnityEngine;

/// <summary>
/// GetMax always returns 0 and SetLevel ignores its value.
/// </summary>
public class Plant : MonoBehaviour
{
    public int GetMax()
    {
        return 0;
    }

    public void SetLevel(int nLevel)
    {

    }
}
