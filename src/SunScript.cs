using UnityEngine;

public class SunScript : MonoBehaviour
{
    public GameObject camera;

    private Vector3 offset;

    // Use this for initialization
    void Start()
    {
        offset = transform.position - camera.transform.position;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        transform.position = camera.transform.position + Vector3.up * 1 * Time.fixedDeltaTime + offset;
    }
}
