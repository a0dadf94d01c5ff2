/*
 * Moves one drop along a Path's anchor points each frame, turning it and scaling it by height. On
 * reaching an end point it either switches to the fork's chosen branch or scores a point and
 * destroys itself.
 */
using UnityEngine;

public class Drop : MonoBehaviour
{
    [SerializeField] Path path;
    [SerializeField] float speed;
    int currentWayPoint = 0;


    public void Set(Path p, float sp)
    {
        path = p;
        currentWayPoint = 0;
        speed = sp;
    }

    void Update()
    {
        //if you didn't assegn any path in the parameters or if you are pause exit update
        if (path == null || GameManager.instance.isPaused) return;


        AnchorPoint target = path.pathList[currentWayPoint];

        //rotation
        Vector3 dir = (target.transform.position - transform.position).normalized;
        // Pointing the up axis against the travel direction makes the sprite's bottom lead, and
        // only the z angle is kept so it turns in the 2D plane.
        Quaternion rot = Quaternion.LookRotation(Vector3.forward,dir*-1);
        transform.rotation = Quaternion.Euler(0,0,rot.eulerAngles.z);

        transform.position = Vector2.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);
        float dist = Vector2.Distance(transform.position, target.transform.position);
        float hight = transform.position.y;        
        // Mathf.Lerp clamps its factor, so scale runs from 0.2 at y 0 or below to 0.55 at y 1000
        // or above; y 500 gives 0.375.
        float scale = Mathf.Lerp(0.2f, 0.55f, hight/1000);
        transform.localScale = new Vector2(scale,scale);

        // MoveTowards stops exactly on the target once the step covers the remaining distance, so
        // this test is met on arrival.
        if (dist < 0.1f)
        {

            //if is END POINT
            if (target.isEnd)
            {
                if (target.type == AnchorType.fork)
                {
                    currentWayPoint = 0;
                    path = target.GetNextPath();
                }
                if (target.type == AnchorType.lose)
                {
                    GameManager.instance.AddPoints(-1);
                    SoundManager.instance.PlayLose();
                    Destroy(gameObject);
                }
                if (target.type == AnchorType.win)
                {
                    GameManager.instance.AddPoints(1);
                    SoundManager.instance.PlayWin();
                    Destroy(gameObject);
                }


            }
            else
            {
                currentWayPoint++;
            }


        }

    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;

        //draw a sphare
        Gizmos.DrawSphere(transform.position, 24f);
    }

}
