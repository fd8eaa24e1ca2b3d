using UnityEngine;

// Moves its object along the path's points at speed units a second: back and forth, or round when Loop.
public class FollowPath : MonoBehaviour
{
    public Transform[] PathPoints;
    public float speed;
    public bool Loop;
    private int target;
    private int direction = 1;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, PathPoints[target].position, speed * Time.deltaTime);
        if (transform.position == PathPoints[target].position)
        {
            if (Loop)
            {
                target = (target + 1) % PathPoints.Length;
            }
            else
            {
                if (target + direction < 0 || target + direction >= PathPoints.Length)
                {
                    direction = -direction;
                }
                target += direction;
            }
        }
    }
}
