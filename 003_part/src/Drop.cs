using UnityEngine;

public class Drop : MonoBehaviour
{

    public void Set(Path p, float sp)
    {
        
    }
}
