using UnityEngine;

// On the main camera: keeps it over the player each frame, at its own depth. PlayerMain destroys it on
// CameraDead, so that the camera stops.
public class CameraTracksPlayer : MonoBehaviour
{
    private PlayerMain Player;

    void Start()
    {
        Player = FindObjectOfType<PlayerMain>();
    }

    void LateUpdate()
    {
        Vector3 position = Player.transform.position;
        position.z = transform.position.z;
        transform.position = position;
    }
}
