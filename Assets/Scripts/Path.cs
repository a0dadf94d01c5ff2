/*
 * Holds the ordered anchor points a drop follows, fills that list from its own hierarchy through
 * BuildPath, and draws the route in the editor.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Path : MonoBehaviour
{
    [SerializeField] public List<AnchorPoint> pathList;

    private void OnDrawGizmos()
    {

        //draws a line between each point of the path
        for (int i = 0; i < pathList.Count; i++)
        {

            Gizmos.color = Color.magenta;
            AnchorPoint ap = pathList[i];


            //DrawLines between the points
            if (i + 1 < pathList.Count)
            {
                Gizmos.DrawLine(ap.transform.position, pathList[i + 1].transform.position);

            }else if(ap.type == AnchorType.fork)
            {
                EndPointFork f = ap as EndPointFork;

                if(f.left != null)
                    Gizmos.DrawLine(f.transform.position, f.left.pathList[0].transform.position);
                if (f.right != null)
                    Gizmos.DrawLine(f.transform.position, f.right.pathList[0].transform.position);

            }

        }

    }

    public void BuildPath()
    {
        // GetComponentsInChildren includes this object and walks the hierarchy in order, so child
        // order sets the route order.
        pathList = GetComponentsInChildren<AnchorPoint>().ToList();

        if (!pathList[pathList.Count - 1].isEnd)
        {
            Debug.Log("Manca un punto finale: " + gameObject.name);
        }
        else
        {
            Debug.Log("BRAVO: " + gameObject.name);
        }


    }
}
