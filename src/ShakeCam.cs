/*
 * Jitters this object's position and rotation around a captured resting pose, with a strength that
 * fades linearly. Shake records the pose and sets strength and fade; Update applies and decays the
 * jitter each frame, then snaps back to the pose once strength reaches zero or below.
 */
using UnityEngine;

public class ShakeCam : MonoBehaviour
{

    Vector3 originPosition;
    Quaternion originRotation;
    public float shake_decay;
    public float shake_intensity;

    // Update is called once per frame

    void Update()
    {

        if (shake_intensity > 0)
        {
            // The offset is a random point inside a sphere whose radius is the current intensity.
            transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
            transform.rotation = new Quaternion(
            originRotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f,
            originRotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f,
            originRotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f,
                    originRotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
            // Decay is applied per frame: starting at 0.3 and falling by 0.002 each frame, the
            // jitter lasts about 150 frames.
            shake_intensity -= shake_decay;
            if (shake_intensity <= 0)
            {
                transform.position = originPosition;
                transform.rotation = originRotation;
            }
        }

    }

    private void Shake()
    {
        originPosition = transform.position;

        originRotation = transform.rotation;
        shake_intensity = 0.3f;
        shake_decay = 0.002f;
    }
}
