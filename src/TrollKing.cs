/*
 * A boss that stands still until an arrow first hits it, then walks right, losing 20 health per
 * arrow and revealing the Opal object once its 200 health runs out. Touching the player triggers
 * the attack animation, while any other contact triggers running.
 */
using UnityEngine;

public class TrollKing : MonoBehaviour
{
    private PlayerMain MainPlayerScript;
    private Rigidbody2D KingRigidbody;
    private Collider2D KingCollider;
    private Animator KingAnim;
    private int Health;
    private bool Dead;
    public float Speed;
    public GameObject Opal;

    // Use this for initialization
    void Start()
    {
        MainPlayerScript = gameObject.GetComponentInParent<PlayerMain>();
        KingRigidbody = GetComponent<Rigidbody2D>();
        KingCollider = GetComponent<Collider2D>();
        KingAnim = GetComponent<Animator>();
        Health = 200;
        Speed = 0;
        // Opal stays hidden until the death block in FixedUpdate activates it.
        Opal.SetActive(false);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        gameObject.transform.position += Vector3.right * Speed * Time.fixedDeltaTime;

        // Dead limits this block to a single run; ten arrow hits (200 / 20) bring Health to zero.
        if (Health <= 0 && !Dead)
        {
            Dead = true;
            KingAnim.SetTrigger("BossDead");
            Destroy(KingCollider);
            Destroy(KingRigidbody, 0.5f);
            Speed = 0;
            Opal.SetActive(true);
        }


    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Arrow")
        {
            // The first hit starts the walk at 5 units per second.
            Speed = 5;
            KingAnim.SetFloat("KingRun", 5f);
            Health = Health - 20;
            KingAnim.SetTrigger("BossHurt");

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
