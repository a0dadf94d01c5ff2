using UnityEngine;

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
