/*
 * A boss that walks left from the start and loses 20 of its 200 health per arrow. It dies after
 * ten arrow hits, or at once on bumping an object tagged MainEnemy. Touching the player triggers
 * the attack animation; any other contact triggers running.
 */
using UnityEngine;

public class TrollKing1Level4 : MonoBehaviour
{
    private PlayerMain MainPlayerScript;
    private Rigidbody2D KingRigidbody;
    private Collider2D KingCollider;
    private Animator KingAnim;
    private int Health;
    public float Speed;

    // Use this for initialization
    void Start()
    {
        MainPlayerScript = gameObject.GetComponentInParent<PlayerMain>();
        KingRigidbody = GetComponent<Rigidbody2D>();
        KingCollider = GetComponent<Collider2D>();
        KingAnim = GetComponent<Animator>();
        Health = 200;
        Speed = 5;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        gameObject.transform.position += Vector3.left * Speed * Time.fixedDeltaTime;
        KingAnim.SetFloat("KingRun", 5f);

        // With no dead flag, this block repeats on every physics step once Health is at or below
        // zero, which keeps Speed at 0.
        if (Health <= 0)
        {
            KingAnim.SetTrigger("BossDead");
            Destroy(KingCollider);
            Destroy(KingRigidbody, 0.5f);
            Speed = 0;
        }


    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Arrow")
        {
            // Speed is already 5 from Start, so a hit keeps the walk going.
            Speed = 5;
            Health = Health - 20;
            KingAnim.SetTrigger("BossHurt");

        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "MainEnemy")
        {
            // Zeroing Health lets the next FixedUpdate stop the movement, which this method does
            // not touch.
            Health = 0;
            KingAnim.SetTrigger("BossDead");
            Destroy(KingCollider);
            Destroy(KingRigidbody, 0.5f);
        }
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            KingAnim.SetTrigger("BossAttack");
        }
        else
        {
            KingAnim.SetTrigger("BossRun");
        }
    }

}
