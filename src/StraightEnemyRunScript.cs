/*
 * Walks an enemy leftward at a steady speed and kills it when an arrow touches it, playing a death
 * animation before it is removed.
 */
using UnityEngine;

public class StraightEnemyRunScript : MonoBehaviour
{
    private Animator LowEnemyAnim;
    private Rigidbody2D LowEnemyRigidbody;
    private Collider2D LowEnemyCollider;
    private float speed = 7.5f;
    // Start is called before the first frame update

    void Start()
    {
        LowEnemyAnim = GetComponent<Animator>();
        LowEnemyRigidbody = GetComponent<Rigidbody2D>();
        LowEnemyCollider = GetComponent<Collider2D>();
        // This overrides the 7.5 initializer, so the enemy moves 5 units per second.
        speed = 5;
        Vector2 temp = transform.localScale;
        // Negating x flips the sprite horizontally.
        temp.x *= -1;
        transform.localScale = temp;

    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * speed * Time.deltaTime;
        Destroy(gameObject, 15f);

    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Arrow")
        {
            Destroy(other.gameObject);
            // Plays the death animation, removes the collider after half a second and the object
            // after three, and zeroes speed so the body stops where it was hit.
            LowEnemyAnim.SetTrigger("EnemyDie");
            Destroy(LowEnemyCollider, 0.5f);
            Destroy(gameObject, 3);
            speed = 0;
        }

    }

}
