using UnityEngine;

// The arrow: once Initialize has given it a direction, it flies that way at its inspector speed.
public class Bicak : MonoBehaviour
{
    [SerializeField]
    private float speed;
    private Vector2 direction;
    private Rigidbody2D myRigidbody;

    void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        myRigidbody.velocity = direction * speed;
    }

    public void Initialize(Vector2 direction)
    {
        this.direction = direction;
    }
}
