using UnityEngine;

public class Plant : MonoBehaviour
{
    /// <summary>
    /// Fixed upper bound of 10, whatever level is set.
    /// </summary>
    public int GetMax()
    {
        return 10;
    }

    public void SetLevel(int nLevel)
    {

    }
}
