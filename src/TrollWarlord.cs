/*
 * A troll that charges left and loses 20 health per arrow, going idle at 20 health and dying at
 * zero. Speed only gates movement on or off, since the troll always moves at a fixed 7.5 units per
 * second. Collision contacts flip that gate, so the troll stops while it touches the player.
 */
using UnityEngine;

public class TrollWarlord : MonoBehaviour
{
    private PlayerMain PlayerMainScript;
    private PlayerMain_Level2 Level2PlayerMainScript;
    private PlayerMain_Level3 Level3PlayerMainScript;
    private Rigidbody2D TrollRigidBody;
    private Collider2D TrollCollider;
    private Animator TrollAnim;
    public float Speed;
    public int TrollHealth;
    public AudioSource BeastSound;
    public bool TrollDead;

    // Use this for initialization
    void Start()
    {
        TrollRigidBody = GetComponent<Rigidbody2D>();
        TrollCollider = GetComponent<Collider2D>();
        TrollAnim = GetComponent<Animator>();
        PlayerMainScript = gameObject.GetComponentInParent<PlayerMain>();
        Level2PlayerMainScript = gameObject.GetComponentInParent<PlayerMain_Level2>();
        Level3PlayerMainScript = gameObject.GetComponentInParent<PlayerMain_Level3>();
        // Any positive value simply enables movement; 20 is never used as a rate.
        Speed = 20;
        TrollHealth = 100;
        TrollDead = false;
        BeastSound = GetComponent<AudioSource>();


    }
    // Update is called once per frame
    void FixedUpdate()
    {

        if (TrollHealth > 20 && Speed > 0)
        {
            transform.position += Vector3.left * 7.5f * Time.fixedDeltaTime;
        }

        // Health starts at 100 and drops in steps of 20, so it reaches exactly 0 on the fifth hit;
        // TrollDead limits this block to a single run.
        if (TrollHealth == 0 && !TrollDead)
        {

            TrollAnim.SetTrigger("TrollDead");
            Destroy(TrollCollider);
            Destroy(TrollRigidBody, 0.4f);
            Speed = 0;
            Destroy(BeastSound);
            TrollDead = true;


        }

        // After the fourth hit, health is 20 and the troll idles; this block zeroes Speed on every
        // step while health stays there.
        if (TrollHealth > 0 && TrollHealth <= 20)
        {
            TrollAnim.SetTrigger("TrollIdle");
            Speed = 0;

        }

    }

    void LateUpdate()
    {

    }


    private void OnCollisionEnter2D(Collision2D collision)
    {

    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            TrollAnim.SetTrigger("TrollAttack");
            Speed = 0;
        }
        else
        {
            TrollAnim.SetTrigger("TrollRun");
            // A nonzero Speed lets the troll walk again only while its health is above 20.
            Speed = 3f;
        }



    }

    private void OnCollisionExit2D(Collision2D collision)
    {
    }



    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Arrow")
        {
            TrollHealth = TrollHealth - 20;
            TrollAnim.SetTrigger("TrollHurt");
            Destroy(other.gameObject);
        }





    }
}
