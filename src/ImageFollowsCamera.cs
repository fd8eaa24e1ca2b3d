using UnityEngine;

// On a background image: keeps its offset to the main camera each frame. Level 4 destroys it so that the
// image can fall.
public class ImageFollowsCamera : MonoBehaviour
{
    private Vector3 offset;

    void Start()
    {
        offset = transform.position - Camera.main.transform.position;
    }

    void LateUpdate()
    {
        transform.position = Camera.main.transform.position + offset;
    }
}
