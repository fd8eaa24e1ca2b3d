/*
 * Drives the character each physics step: it reads the horizontal axis, decides whether to jump,
 * sets velocity, then flips the sprite to face the way it moves. Grounded comes from collisions
 * with GROUND-layer objects and gates jumping, while the animator's GroundCheck and KarakterHizi
 * parameters mirror grounding and input strength.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Player : MonoBehaviour
{
    Collider2D MyCollider;
    Rigidbody2D MyRigidBody;
    Animator myAnimator;
    [SerializeField] float Hiz;
    bool sagaBak;
    [SerializeField] float ziplamaKuvveti;
    public bool zipla;
    public bool Grounded;
    bool ziplaBasildi;

    void Start()
    {
        MyRigidBody = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
        sagaBak = true;
        myAnimator.SetBool("GroundCheck", true);
        MyCollider = GetComponent<Collider2D>();

        
    }

    void Update()
    {
        // A press lasts one rendered frame, which may have no physics step or several; it is kept
        // here until the next physics step takes it.
        if (CrossPlatformInputManager.GetButtonDown("Jump"))
        {
            ziplaBasildi = true;
        }
    }

    void FixedUpdate()
    {
        float yatay = CrossPlatformInputManager.GetAxis("Horizontal");
        // Kontroller runs first so that TemelHareketler sees this step's zipla.
        Kontroller();
        TemelHareketler(yatay);
        YonCevir(yatay);
        

    }

    void Kontroller()
    {
        if(ziplaBasildi && Grounded)
        {
            zipla = true;
        }
        else
        {
            zipla = false;
        }
        ziplaBasildi = false;
    }

    void TemelHareketler(float yatay)
    {

        if(zipla && Grounded)
        {
            MyRigidBody.AddForce(new Vector2(0f, ziplamaKuvveti));
            myAnimator.SetBool("GroundCheck", false);
            // Clears leftover velocity, and the force queued above is still applied in the coming
            // physics step.
            MyRigidBody.velocity = Vector2.zero;
        }
       
        // Horizontal speed is replaced each step while vertical speed is kept; for example, an
        // axis of 0.5 with Hiz 4 gives 2 units/s sideways.
        MyRigidBody.velocity = new Vector2((yatay * Hiz), MyRigidBody.velocity.y);

        myAnimator.SetFloat("KarakterHizi", Mathf.Abs(yatay));
    }

    void YonCevir(float yatay)
    {
        // An axis of exactly 0 keeps the current facing.
        if ((yatay > 0 && !sagaBak) ||(yatay < 0 && sagaBak))
        {
            sagaBak = !sagaBak;
            Vector3 YatayOlcek = transform.localScale;
            // Facing flips by negating scale x, which also mirrors any child objects.
            YatayOlcek.x *= -1;
            transform.localScale = YatayOlcek;
        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("GROUND"))
        {
            Grounded = true;
            myAnimator.SetBool("GroundCheck", true);
        }
        
    }

    /// <summary>
    /// Re-asserts grounding on every step of contact, restoring it if another ground collider's
    /// exit cleared it.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("GROUND"))
        {
            Grounded = true;
            myAnimator.SetBool("GroundCheck", true);
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("GROUND"))
        {
            Grounded = false;
            myAnimator.SetBool("GroundCheck", false);
        }
    }
}
