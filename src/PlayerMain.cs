/*
 * Drives the player character of a 2D side-scroller. Each physics step it reads cross-platform
 * input to move, jump, turn and throw. It reacts to contacts with tagged or layered scene objects
 * to apply damage, collect gold and items, ride moving bone platforms and switch animator layers.
 * Update runs MixedAdjustments for the health icons, camera shake, wine-purchase buttons and death
 * UI. FixedUpdate runs Kontroller, TemelHareketler, YonCevir and MixedAdjustments2 in that order,
 * so the zipla flag set by Kontroller is read by TemelHareketler in the same step. Public fields
 * such as CurrentHealth, Skor, ArrowLeft, Grounded and Dead are written by the contact handlers
 * and read by the per-frame methods, and coroutines delay level loads and step the main camera's
 * view.
 */
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
/// <summary>
/// Expects a Rigidbody2D, an Animator and a Collider2D on the same GameObject, because Start
/// fetches them with GetComponent. Most scene objects are public fields set in the Inspector, and
/// Start calls methods on them without null checks, so each one must be assigned before the scene
/// runs.
/// </summary>
public class PlayerMain : MonoBehaviour
{

    private PlayerMain Player;
    private CameraTracksPlayer camera;
    private FollowPath followPath;
    private TrollWarlord TrollEnemy;
    private TrollKing TrollBoss;

    private Collider2D MyCollider;
    /// <summary>
    /// Can be destroyed at runtime by the Destroyer layer or the Level2Text trigger. After that,
    /// Unity's overloaded comparison reports this reference as null, which is why several uses
    /// check it first.
    /// </summary>
    private Rigidbody2D MyRigidBody;
    private Animator myAnimator;
    private KanonStop Forkanon;

    /// <summary>
    /// Horizontal speed multiplier applied to the input axis in TemelHareketler. For example, an
    /// axis of 0.5 with Hiz 8 gives a velocity x of 4. Death and the level-end trigger set it to 0,
    /// which pins horizontal velocity at 0.
    /// </summary>
    [SerializeField]
    public float Hiz;
   
    /// <summary>
    /// Facing flag, set true in Start. YonCevir toggles it together with the sign of the x scale,
    /// and BicakFirlat reads it to pick the throw direction and rotation.
    /// </summary>
    public bool sagaBak;   
    [SerializeField]
    private float ziplamaKuvveti;
    /// <summary>
    /// Jump request for the current physics step. Kontroller sets or clears it before
    /// TemelHareketler reads it, so a request does not carry over to the next step.
    /// </summary>
    public bool zipla;
    /// <summary>
    /// Set by contact with the GROUND layer or a bone platform, and cleared on leaving them. It
    /// gates jumps and the airborne chain grabs.
    /// </summary>
    public bool Grounded;
    /// <summary>
    /// Once true, it stops YonCevir from flipping and stops ground contacts from setting Grounded.
    /// MixedAdjustments shows the retry panel on every frame while it is set.
    /// </summary>
    public bool Dead;
    public float boneSpeed;
    private float StartAnimTime;
   

    
    /// <summary>
    /// Set true while standing on any of the bone platforms in OnCollisionStay2D.
    /// </summary>
    public bool BoneSticked;
    /// <summary>
    /// Set when the Level2Text trigger starts the delayed load of scene 4.
    /// </summary>
    public bool waitforLevel;
   

    public GameObject fabdestroy;
    public GameObject DestroyKanon;
    public GameObject Bone22;
    public GameObject blastanim;
    public GameObject JumpButton;
   
    public GameObject Press;
    public GameObject AnahtarPasif, AnahtarAktif,AnahtarEnemy;
    public GameObject StoneForEnemy;
    public GameObject StonePiece;
    public GameObject DestroyStoneRopes;
    public GameObject PressButton,PressButtonAnim,PressButtonBack,PressButtonForBOSS;
    public GameObject TNTObject;
    public GameObject KeyFailText;
    public GameObject KeySuccessText;
    public GameObject RockRigid;
    public GameObject FireballSpawner, FireballStop,BoneStick1,BoneStick2,BoneStick3,BoneStick4;
    public GameObject BOSS;
    public GameObject BossStone, BossRopes,RopeTrigDest;
    public GameObject OpalTaken, Opal;
    public GameObject Fireball1, Fireball2;
    public GameObject ScareCrowTrig;
    public GameObject Enemy;

    /// <summary>
    /// Starts at 100. Damage comes in steps of 25 (Ball, GroundTrap) or 50 (CatapultArrow,
    /// FireShot), and wine restores 100. HealthCheck matches only the exact values 100, 75, 50 and
    /// 25 plus anything at or below 0. For example, 100 minus 50 gives 50, which shows Health[2].
    /// </summary>
    public int CurrentHealth;
    public int MaxHealth;
    [SerializeField]
 
   private GameObject bicakPrefab;
    public bool ArrowReady;
    public bool ArrowForShot;
    /// <summary>
    /// Arrow count, copied into ArrowText on every frame. The attack button is shown only while
    /// this is above 0. ArrowTrig sets it to 10, BuyArrow adds Skor/2 and ArrowCount subtracts 1.
    /// </summary>
    public int ArrowLeft;
    public GameObject AttackButton;
   
    public bool atak;
    public GameObject ArrowItem;
   
    public UnityEngine.UI.Text ArrowText;
    /// <summary>
    /// Five icons for the health levels: index 4 is full health and index 0 is empty. Exactly one
    /// is enabled at a time, by Start and then by HealthCheck.
    /// </summary>
    public UnityEngine.UI.Image[] Health;

    public GameObject BuyWineButton, DontBuyWine,Wine;

    public GameObject HealthWoman,Text7,Text8;

    /// <summary>
    /// Rest pose captured by Shake. MixedAdjustments jitters the transform around it and restores
    /// it when the shake ends.
    /// </summary>
    private Vector3 originPosition;
    private Quaternion originRotation;
    /// <summary>
    /// Shake sets intensity to 0.3 and decay to 0.002. MixedAdjustments subtracts the decay once
    /// per frame, so a shake lasts 0.3 / 0.002 = 150 frames.
    /// </summary>
    public float shake_decay;
    public float shake_intensity;
   
    /// <summary>
    /// Gold count. A Gold trigger adds 1, the wine costs 20, and BuyArrow turns it into arrows and
    /// zeroes it.
    /// </summary>
    public int Skor;
    public UnityEngine.UI.Text GoldText;
    /// <summary>
    /// Chain-hang flag. While it is true, MixedAdjustments2 gives animator layer 1 full weight and
    /// layer 0 none on every step.
    /// </summary>
    public bool zincir;
    public GameObject text1,text2,text3,text4,text5,text6;
    private bool dieOnSky;

    public GameObject BirdsFirstSection,BirdsSecondsSection;
    public GameObject JumpObject;
    public AudioSource MainBackMusic;
    public AudioSource KosmaSes;
    private bool havadaSes;
    public AudioSource OkumaSes, OkumaSes2, OkSes, DamageSes,IskeleSes,BlastSes,CoinSes,ItemTakenSes;

    public GameObject TryAgainLevel1;

    public GameObject BackGround;
    public GameObject  JoystickWarn,TapToJumpWarn,TntWarn;
    // Use this for initialization
    void Start()
    {
        MainBackMusic.Play();
        waitforLevel = false;
        ArrowText.text = ArrowLeft.ToString();
        ArrowLeft = 0;
        Enemy.SetActive(true);
        // These three components come from this GameObject. The Rigidbody2D and the Animator are
        // used by nearly every method below.
        MyRigidBody = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
        sagaBak = true;
        camera = GetComponentInParent<CameraTracksPlayer>();
        myAnimator.SetBool("GroundCheck", true);
        MyCollider = GetComponent<Collider2D>();
        Dead = false;
        Forkanon = GetComponentInParent<KanonStop>();
        boneSpeed = 2.0f;
        FindObjectsOfType(typeof(FabOpen));
        // Puzzle and boss objects start hidden or inert. The contacts and buttons handled later
        // reveal them: FABSTOP shows the press button, TNT shows the boss, SCARECROW shows the
        // stone, and PressBOSS shows the boss stone.
        blastanim.SetActive(false);
        StonePiece.SetActive(false);
        KeyFailText.SetActive(false);
        KeySuccessText.SetActive(false);
        PressButton.SetActive(false);
        PressButtonAnim.SetActive(false);
        PressButtonBack.SetActive(false);
        PressButtonForBOSS.SetActive(false);
        JumpButton.SetActive(true);
        AnahtarPasif.SetActive(true);
        AnahtarAktif.SetActive(false);
        AnahtarEnemy.SetActive(false);
        StoneForEnemy.SetActive(false);
        // enabled is true while Start runs, so this makes the scarecrow collider solid. The
        // SCARECROW collision later turns it back into a trigger.
        ScareCrowTrig.GetComponent<Collider2D>().isTrigger = !enabled;
        DestroyStoneRopes.SetActive(true);
        BOSS.SetActive(false);
        BossStone.SetActive(false);
        BossRopes.SetActive(true);
        RopeTrigDest.SetActive(true);
        TNTObject.GetComponent<Animator>().enabled = false;
        RockRigid.SetActive(false);
        OpalTaken.SetActive(false);
        Opal.SetActive(false);
        FireballSpawner.SetActive(true);

        ArrowItem.SetActive(false);
        ArrowLeft = 0;
        BoneSticked = false;
        followPath = GetComponentInParent<FollowPath>();
        // The four bone platforms start still. Standing on one in OnCollisionStay2D gives a
        // FollowPath a non-zero speed, which starts it moving.
        BoneStick1.GetComponent<FollowPath>().speed = 0.0f;
        BoneStick2.GetComponent<FollowPath>().speed = 0.0f;
        BoneStick3.GetComponent<FollowPath>().speed = 0.0f;
        BoneStick4.GetComponent<FollowPath>().speed = 0.0f;
        // If this GameObject itself carries a UI Text, that Text replaces the ArrowText assigned
        // in the Inspector.
        if (GetComponent<UnityEngine.UI.Text>() != null)
        {
            ArrowText = GetComponent<UnityEngine.UI.Text>();
        }
        ArrowForShot = false;
        atak = false;
        // Application.loadedLevel is the build index of the current scene. In scene 3 the arrow
        // count is reset and the label is refreshed at once.
        if (Application.loadedLevel == 3)
        {
            ArrowLeft = 0;
            ArrowText.text = ArrowLeft.ToString();
        }
        CurrentHealth = 100;
        MaxHealth = 100;
        // Matches CurrentHealth at 100: only the full-health icon is enabled.
        Health[4].enabled = true;
        Health[3].enabled = false;
        Health[2].enabled = false;
        Health[1].enabled = false;
        Health[0].enabled = false;
        Wine.SetActive(true);
        BuyWineButton.SetActive(false);
        DontBuyWine.SetActive(false);
        Text7.SetActive(false);
        Text8.SetActive(false);
       

        Skor = 0;
        JumpObject.SetActive(false);
        zincir = false;
        text1.SetActive(false);
        text2.SetActive(false);
        text3.SetActive(false);
        text4.SetActive(false);
        text5.SetActive(false);
        text6.SetActive(false);
        BirdsFirstSection.SetActive(false);
        BirdsSecondsSection.SetActive(false);
        // Any sound left unassigned falls back to the first AudioSource on this GameObject.
        // Several effects can then share one source, and a later Play restarts it.
        if (MainBackMusic == null) MainBackMusic = GetComponent<AudioSource>();
        if (KosmaSes == null) KosmaSes = GetComponent<AudioSource>();
        havadaSes = false;

        if (OkumaSes == null) OkumaSes = GetComponent<AudioSource>();
        if (OkumaSes2 == null) OkumaSes2 = GetComponent<AudioSource>();
        if (OkSes == null) OkSes = GetComponent<AudioSource>();
        if (DamageSes == null) DamageSes = GetComponent<AudioSource>();
        if (IskeleSes == null) IskeleSes = GetComponent<AudioSource>();

       
        if (BlastSes == null) BlastSes = GetComponent<AudioSource>();
        if (CoinSes == null) CoinSes = GetComponent<AudioSource>();
        if (ItemTakenSes == null) ItemTakenSes = GetComponent<AudioSource>();

        TryAgainLevel1.SetActive(false);
        TrollEnemy = GetComponentInParent<TrollWarlord>();
        // BOSS is inactive at this point, but GetComponent still finds components on inactive
        // objects. MixedAdjustments uses this reference to stop the boss when the player dies.
        TrollBoss = BOSS.GetComponent<TrollKing>();
    }
	
	// Update is called once per frame
	void Update () {
        // Per-frame work (the Escape key, wine buttons, UI, shake and death panel) lives here,
        // while movement and jump input run in FixedUpdate.
        MixedAdjustments();
	}

    void FixedUpdate()
    {
        // Axis value from the cross-platform manager, from -1 to 1, shared by TemelHareketler and
        // YonCevir.
        float yatay = CrossPlatformInputManager.GetAxis("Horizontal");

        // Must run before TemelHareketler so that zipla reflects the input of this step.
        Kontroller();

        TemelHareketler(yatay);

        YonCevir(yatay);


        // Runs last, so its hiding of the attack button overrides the visibility TemelHareketler
        // set earlier in the same step.
        MixedAdjustments2();
    }

    private void KosmaSound()
    {
        KosmaSes.Play();
        KosmaSes.volume = 0.2f;
    }
    private void MixedAdjustments2()
    {

        // The running sound stops whenever horizontal velocity is exactly zero.
        if(MyRigidBody != null && MyRigidBody.velocity.x == 0)
        {
            KosmaSes.Stop();
        }
            if (zincir == true)
            {
                myAnimator.SetLayerWeight(1, 1);
                myAnimator.SetLayerWeight(0, 0);

            }

            // Repeats on every physics step while health is at or below zero. Layers return to the
            // base layer, the Dead trigger fires and Hiz becomes 0, so TemelHareketler holds
            // horizontal velocity at 0.
            if (CurrentHealth <= 0)
            {
                Dead = true;

                myAnimator.SetLayerWeight(0, 1);
                myAnimator.SetLayerWeight(1, 0);
                myAnimator.SetTrigger("Dead");
                zipla = false;
                Grounded = false;

                Hiz = 0;
                if (MyRigidBody != null) MyRigidBody.AddForce(new Vector2(0, 0));

            }
       

       

            // Once Enemy has been deactivated, the passive key icon is swapped for the enemy's key
            // and the stone piece appears.
            if (Enemy.activeSelf == false)
            {
                AnahtarPasif.SetActive(false);
                AnahtarEnemy.SetActive(true);
            }

       

        if (Enemy.activeSelf == false)
        {
            StonePiece.SetActive(true);
        }

        // Fires on the press of the PressHERE virtual button. It removes the cannon-related
        // objects, shows the blast for 0.5 s, shakes, starts the press-button animation and
        // removes the button and its backing after 2 s.
        if (CrossPlatformInputManager.GetButtonDown("PressHERE"))
        {

            Destroy(fabdestroy);
            Destroy(DestroyKanon);
            Destroy(Bone22);
            blastanim.SetActive(true);
            Destroy(blastanim, 0.5f);

            
            Shake();

            PressButtonAnim.GetComponent<Animator>().enabled = true;
            Destroy(PressButtonBack, 2);
            Destroy(PressButton, 2);
            BlastSes.Play();
        }

        // TntWarn gets a Rigidbody2D, added if missing, with gravity scale 2 and mass 2, so it
        // falls away before being destroyed after 3 s. The rest of this block runs the same steps
        // as OnPress.
        if (CrossPlatformInputManager.GetButtonDown("PressBOSS") ||
            CrossPlatformInputManager.GetButtonUp("PressBoss"))
        {
            
                
                
                if (TntWarn.GetComponent<Rigidbody2D>() == null) TntWarn.AddComponent<Rigidbody2D>();
                TntWarn.GetComponent<Rigidbody2D>().gravityScale = 2;
                
                TntWarn.GetComponent<Rigidbody2D>().mass = 2;
                Destroy(TntWarn, 3);
          
            
            
            
            
            // A component's FixedUpdate runs only while it is enabled, so enabled is true here:
            // BossStone is shown and BossRopes hidden.
            BossStone.SetActive(enabled);
            TNTObject.GetComponent<Animator>().enabled = true;
            BossRopes.SetActive(!enabled);
            Destroy(RopeTrigDest);
            Shake();


            Destroy(PressButtonForBOSS, 1);
            RockRigid.SetActive(true);
            BlastSes.Play();
        }
		
		
		// The attack button is hidden while either press button is visible, so a press prompt and
		// the attack button are never shown together in a step.
		if (PressButton != null && PressButton.activeSelf)
        {
            AttackButton.SetActive(false);
        }
		
		if (PressButtonForBOSS != null && PressButtonForBOSS.activeSelf)
        {
            AttackButton.SetActive(false);
            AttackButton.SetActive(false);
        }
		
		if (PressButtonForBOSS != null && PressButtonForBOSS.activeSelf)
        {
            AttackButton.SetActive(false);
            AttackButton.SetActive(false);
        }
		
    }
    private void Kontroller()
    {

        // Because && binds tighter than ||, the Grounded test applies only to the W key. The JUMP
        // virtual button sets zipla on both press and release whatever the ground state, and
        // TemelHareketler checks Grounded again before applying the jump.
        if (CrossPlatformInputManager.GetButtonUp("JUMP") || // down == up ? KontrolMetodu-Mobile-Joystick or Button
           CrossPlatformInputManager.GetButtonDown("JUMP") ||// down == up ? KontrolMetodu-Mobile-Joystick or Button
            Input.GetKeyDown(KeyCode.W) && Grounded)// Grounded == Zeminde mi ? Klavye Tuşuna basıldımı ve zeminde miyiz
        {
           // The first jump removes the tap-to-jump hint.
           Destroy(TapToJumpWarn);
            

            zipla = true;
            atak = false;
            havadaSes = true;
           
            
          
           
        }
        else
        {
            // Any step without jump input clears the request, so it lasts a single physics step.
            zipla = false;
            havadaSes = false;
        }
       
    }
   

    /// <summary>
    /// Applies the jump, the attack throw and horizontal velocity from the flags and axis of this
    /// step.
    /// </summary>
    private void TemelHareketler(float yatay)
    {
       
        
            
            
                if (zipla && Grounded)
                {
                    // AddForce queues the force for the next physics simulation. Zeroing the
                    // velocity afterwards clears earlier motion without cancelling the jump
                    // impulse.
                    MyRigidBody.AddForce(new Vector2(0, ziplamaKuvveti));

                    // GroundCheck stays false until a GROUND or platform contact sets it back.
                    myAnimator.SetBool("GroundCheck", false);
                    MyRigidBody.velocity = Vector2.zero;
                    atak = false;

                    if(Dead)
                    {
                        zipla = false;
                        Grounded = false;
                        MyRigidBody.AddForce(new Vector2(0, 0));
                        atak = false;
                        
                    }
                }
                // The throw happens on release of the Attack button. It sets OkFirlat, spawns a
                // projectile through BicakFirlat and stops the body. On every other step OkFirlat
                // is reset, so the bool is true for one step.
                if (CrossPlatformInputManager.GetButtonUp("Attack"))
                {
                    myAnimator.SetBool("OkFirlat", true);
                    atak = true;
                    BicakFirlat(0);
                    MyRigidBody.AddForce(new Vector2(0, 0));
                    MyRigidBody.velocity = Vector2.zero;
                    zipla = false;
                }
                else
                {
                    myAnimator.SetBool("OkFirlat", false);
                    atak = false;
                }
                // The attack button is shown while arrows remain and hidden at zero.
                // MixedAdjustments2 can still hide it later in the step for the press prompts.
                if (AttackButton != null && ArrowLeft > 0)
                {
                    AttackButton.SetActive(true);
                }
                else if (AttackButton != null)
                {
                    AttackButton.SetActive(false);
                }
        if(CrossPlatformInputManager.GetButton("Attack"))
        {
            OkSes.Play();
        }
                // Horizontal velocity is replaced outright and vertical velocity is kept. For
                // example, an axis of -1 with Hiz 8 gives x = -8 whatever the previous speed was.
                if (MyRigidBody != null) MyRigidBody.velocity = new Vector2(yatay * Hiz, MyRigidBody.velocity.y);

                // The absolute value lets left and right movement drive the same run animation.
                myAnimator.SetFloat("KarakterHizi", Mathf.Abs(yatay));

           
        
        
    }

    /// <summary>
    /// The &amp;&amp; pairs bind first. The player flips when moving right while facing left, or
    /// left while facing right, and not while dead. An axis of exactly 0 causes no flip. Negating
    /// the x scale mirrors the sprite and all of its children.
    /// </summary>
    public void YonCevir(float yatay)//Bizi Farklı yöne Çeviren Fonksiyon
    {
        if (yatay > 0 && !sagaBak && !Dead || yatay < 0 && sagaBak && !Dead)
        {
            sagaBak = !sagaBak;
            Vector3 scale = transform.localScale;
            scale.x *= -1f;
            transform.localScale = scale;
        }
    }
    /// <summary>
    /// Each if tests the tag of the trigger entered on its own, so one contact can run several
    /// branches. Later branches override animator settings made by earlier ones.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) // 2d da Triggerler bu fonksiyon ile birlikte Tetiklenir
    {
        if (other.gameObject.tag == "Ground")
        {
            myAnimator.SetLayerWeight(0, 1);
            myAnimator.SetLayerWeight(1, 0);
        }

        // Any trigger that is not AnimLayer2 resets the layers to the base layer, including the
        // Ground case just above.
        if (other.gameObject.tag == "AnimLayer2")
        {
            myAnimator.SetLayerWeight(0, 0);
            myAnimator.SetLayerWeight(1, 1);
        }
        else
        {
            myAnimator.SetLayerWeight(0, 1);
            myAnimator.SetLayerWeight(1, 0);
        }

        // Each coin is destroyed on pickup, so it counts once: Skor rises by 1 and the label is
        // rewritten.
        if (other.gameObject.tag == "Gold")
        {
            Destroy(other.gameObject);
            Skor += 1;
            GoldText.text = (Skor).ToString();
            CoinSes.Play();
        }
        if (other.gameObject.tag == "WarningTree")
        {
            Destroy(JoystickWarn);
        }
        // OpalTaken gates the Text6 message here and the exchange for the arrow item in
        // OnTriggerExit2D.
        if (other.gameObject.tag == "Opal")
        {
            OpalTaken.SetActive(true);
            Destroy(Opal);
            ItemTakenSes.Play();
        }
        // Each story text is shown and destroyed 10 s later. Once destroyed, Unity's null
        // comparison makes the check fail, so the text and its sound do not come back.
        if (other.gameObject.tag == "Text1" && text1 != null)
        {
            text1.SetActive(true);
            Destroy(text1,10);
            OkumaSes.Play();
        }
        if (other.gameObject.tag == "Text3" && text3 != null)
        {
            text3.SetActive(true);
            Destroy(text3,10);
            OkumaSes2.Play();
        }

        if (other.gameObject.tag == "Text2" && text2 != null)
        {

            text2.SetActive(true);
            Destroy(text2, 10);
            OkumaSes.Play();
        }
        if (other.gameObject.tag == "Text4" && text4 != null)
        {

            text4.SetActive(true);
            Destroy(text4, 10);
            OkumaSes2.Play();
            // Text4 also starts the field-of-view narrowing from 80 to 60.
            StartCoroutine("WaitForCameraActionMinus");
        }

        if (other.gameObject.tag == "Text5" && text5 != null)
        {

            text5.SetActive(true);
            Destroy(text5, 10);
            OkumaSes.Play();
        }
        // Text6 appears only once the opal has been picked up.
        if (other.gameObject.tag == "Text6" && OpalTaken.activeSelf == true && text6 != null)
        {

            text6.SetActive(true);
            Destroy(text6, 10);
            OkumaSes2.Play();
        }


        // With fewer than 2 gold, entering the wine server shows Text8, which is removed 10 s
        // later.
        if (other.gameObject.tag == "WineServe" && Skor < 2)
        {

            Text8.SetActive(true);
            Destroy(Text8, 10);
        }



        if (other.gameObject.tag == "WineServe")
        {

        }

        if (other.gameObject.tag == "Tavern")
        {

        }

        if (other.gameObject.tag == "Wall1")
        {

        }

        if (other.gameObject.tag == "BossTrigTag")
        {
        }

        if (other.gameObject.tag == "PressButton")
        {
        }
        // The trigger is destroyed right after starting the field-of-view sweep, so the sweep
        // plays once.
        if (other.gameObject.tag == "CameraAction")
        {
            StartCoroutine("WaitForCameraAction");
            Destroy(other.gameObject);
        }
        // Restores the jump button and removes both wine-choice buttons.
        if (other.gameObject.tag == "Default")
        {
            JumpButton.SetActive(true);
            Destroy(BuyWineButton);
            Destroy(DontBuyWine);
        }
        // Reveals the boss and the boss press button. TrollBoss was read from BOSS in Start.
        if (other.gameObject.tag == "TNT")
        {
            BOSS.SetActive(true);
            PressButtonForBOSS.SetActive(true);
        }
        if (other.gameObject.tag == "Arrow")
        {
        }

        // Needs the active key. The player is frozen, the Rigidbody2D removed and the gold label
        // shown as 0, and Wait loads scene 4 after 7.5 s. Destroy takes effect at the end of the
        // frame, so the AddForce call below still reaches the body.
        if (other.gameObject.tag == "Level2Text" && AnahtarAktif.activeSelf == true)
        {
            waitforLevel = true;
            StartCoroutine("Wait");
            zipla = false;
            Grounded = false;
            Destroy(gameObject.GetComponent<Rigidbody2D>());

            Hiz = 0;
            MyRigidBody.AddForce(new Vector2(0, 0));
            myAnimator.SetTrigger("OkTrue");
            myAnimator.SetFloat("KarakterHizi", 0);
            // Skor - Skor is 0, so the label reads 0 while Skor itself is unchanged.
            GoldText.text = (Skor - Skor).ToString();
            Hiz = 0;
        }
        if (other.gameObject.tag == "Level2FinishText" && AnahtarAktif.activeSelf == true)
        {
           
            KeySuccessText.SetActive(true);

        }
        // Grabbing Chain1 in the air sets zincir, pushes the body by (100, 1200), switches to
        // layer 1 and fires Chain1. Any other trigger fires Chain2 and clears zincir.
        if (other.gameObject.tag == "Chain1" && Grounded == false)
        {
            zincir = true;
            MyRigidBody.AddForce(new Vector2(100f, 1200f));
            myAnimator.SetLayerWeight(0, 0);
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.ResetTrigger("Chain2");
            myAnimator.SetTrigger("Chain1");
        }
        else
        {
            myAnimator.SetTrigger("Chain2");
            zincir = false;
        }

        // For a Chain1 contact both conditions here are false, so zincir stays as the block above
        // left it. For any tag other than the two chains, this fires Chain1 and clears zincir.
        if (other.gameObject.tag == "Chain2" && Grounded == false)
        {
            zincir = true;
            MyRigidBody.AddForce(new Vector2(100f, 1200f));
            myAnimator.SetLayerWeight(0, 0);
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.ResetTrigger("Chain1");
            myAnimator.SetTrigger("Chain2");
        }
        else if (other.gameObject.tag != "Chain1")
        {
            myAnimator.SetTrigger("Chain1");
            zincir = false;
        }

        // On the Iskele trigger at an x speed above 1, the pier sound plays and the running sound
        // stops. Every other trigger lowers the running volume to 0.05.
        if (other.gameObject.tag == "Iskele" && MyRigidBody.velocity.x > 1)
        {

                IskeleSes.Play();
                KosmaSes.Stop();
        }
        else
        {
                KosmaSes.GetComponent<AudioSource>().volume = 0.05f;
        }
        if (other.gameObject.tag == "CameraSize")
        {

        }



        // Shows the first bird flock.
        if (other.gameObject.tag == "CameraSize1")
        {
            BirdsFirstSection.SetActive(true);
        }

        if (other.gameObject.tag == "CameraSize15")
        {

        }
        if (other.gameObject.tag == "CameraSize 6")
        {

        }


        // Two gold buy one arrow, using integer division, and then all gold is cleared. For
        // example, Skor 7 gives 3 arrows, and the odd coin is lost.
        if (other.gameObject.tag == "BuyArrow")
        {
            ArrowText.text = (ArrowLeft + (Skor/2)).ToString();
            GoldText.text = (Skor - Skor).ToString();
            ArrowLeft = ArrowLeft + (Skor/2);
            Skor = Skor - Skor;
            ItemTakenSes.Play();
        }
        if (other.gameObject.tag == "BuyArrow" && Skor > 0)
        {
            ItemTakenSes.Play();
            ItemTakenSes.Play();
            ItemTakenSes.Play();
        }



        // A catapult arrow costs 50 health, is destroyed on hit and plays the hurt animation.
        if (other.gameObject.tag == "CatapultArrow")
        {
            CurrentHealth = CurrentHealth - 50;
            DamageSes.Play();
            Destroy(other.gameObject);
            myAnimator.SetTrigger("Hurt");
        }


        // Removes CameraTracksPlayer from the main camera so it stops following. waitForDeadCamera
        // then kills the player 3 s later.
        if (other.gameObject.tag == "CameraDead")
        {
            StartCoroutine("waitForDeadCamera");
            Destroy(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraTracksPlayer>());
        }
        // The dynamite pickups only play the item sound here.
        if (other.gameObject.tag == "Dynamite")
        {
            ItemTakenSes.Play();
        }
        if (other.gameObject.tag == "Dynamite1")
        {
            ItemTakenSes.Play();
        }
        if (other.gameObject.tag == "Dynamite2")
        {
            ItemTakenSes.Play();
        }
        if (other.gameObject.tag == "Dynamite3")
        {
            ItemTakenSes.Play();
        }
        // Sets the orthographic size to 20 after 0.1 s.
        if (other.gameObject.tag == "TextFinish")
        {
            StartCoroutine("WaitForEndCameraSize");
        }
        // Reaching Finish removes both fireballs.
        if (other.gameObject.tag == "Finish")
        {
            Destroy(Fireball1);
            Destroy(Fireball2);
        }

        if (other.gameObject.tag == "Finish")
        {
            Destroy(Fireball1);
            Destroy(Fireball2);
        }



    }
    /// <summary>
    /// Started by Level2Text. It waits 7.5 s and then starts an async load of build index 4.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(7.5f);
        Application.LoadLevelAsync(4);
       
       
    }
    /// <summary>
    /// Runs on every physics step for each overlapping trigger. With 20 or more gold and the wine
    /// still present, the HealthWoman offer is shown and the jump button hidden. Every other
    /// staying trigger hides the buy button again.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "HealthWoman" && Skor >= 20 && Wine != null && Wine.activeSelf == true)
        {
            if (Text7 != null) Text7.SetActive(true);
            if (BuyWineButton != null) BuyWineButton.SetActive(true);
            if (DontBuyWine != null) DontBuyWine.SetActive(true);
            JumpButton.SetActive(false);
            if (Text8 != null) Text8.SetActive(false);
            // Destroy is scheduled again on each step of contact, and the earliest call fires
            // first. Text7 and DontBuyWine therefore go about 10 s after first contact, and
            // BuyWineButton about 20 s.
            Destroy(Text7, 10);
            Destroy(BuyWineButton, 20);
            Destroy(DontBuyWine, 10);

        }
        else
        {
            if (BuyWineButton != null) BuyWineButton.SetActive(false);
            JumpButton.SetActive(true);
        }
        // ChainUp in the air puts layer 1 on and sets both chain triggers. Any other trigger sets
        // the weight of layer 1 to 0.
        if (other.gameObject.tag == "ChainUp" && Grounded == false)
        {
            myAnimator.SetLayerWeight(1,1);
            myAnimator.SetTrigger("Chain1");
            myAnimator.SetTrigger("Chain2");
        }
        else
        {
            myAnimator.SetLayerWeight(1, 0);
        }

        // A gravity scale of -1 makes the body rise while it stays inside RopeUP. Any other
        // staying trigger restores gravity 5 and the base layer.
        if (other.gameObject.tag == "RopeUP")
        {
            MyRigidBody.gravityScale = -1;
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.SetLayerWeight(0, 0);
        }
        else
        {
            MyRigidBody.gravityScale = 5;
            myAnimator.SetLayerWeight(0, 1);
            myAnimator.SetLayerWeight(1, 0);
        }



        // These checks come after the RopeUP else branch, so on chain triggers they bring back the
        // layer 1 weight that branch reset.
        if (other.gameObject.tag == "Chain1")
        {

            myAnimator.SetLayerWeight(0, 0);
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.SetTrigger("Chain1");
            myAnimator.ResetTrigger("Chain2");
        }

        if (other.gameObject.tag == "Chain2")
        {

            myAnimator.SetLayerWeight(0, 0);
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.SetTrigger("Chain2");
            myAnimator.ResetTrigger("Chain1");
        }
    }
    /// <summary>
    /// Reacts to leaving tagged triggers. Leaving one chain fires the trigger of the other, so the
    /// hanging animation alternates between the two chain states.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.tag == "ForOkTrue")
        {
            myAnimator.SetTrigger("OkTrue");
            BirdsSecondsSection.SetActive(true);
        }

        // Leaving Text6 with the opal trades it for the arrow item: OpalTaken is hidden and
        // ArrowItem shown.
        if (other.gameObject.tag == "Text6" && OpalTaken.activeSelf == true)
        {

            ArrowItem.SetActive(true);
            OpalTaken.SetActive(false);
            
        }
        if (other.gameObject.tag == "Chain1")
        {
            myAnimator.SetLayerWeight(0, 0);
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.SetTrigger("Chain2");
        }
        if (other.gameObject.tag == "Chain2")
        {
            myAnimator.SetLayerWeight(0, 0);
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.SetTrigger("Chain1");
        }
        // Leaving the rope restores normal gravity 5 and the base layer.
        if (other.gameObject.tag == "RopeUP")
        {
            MyRigidBody.gravityScale = 5;
            myAnimator.SetLayerWeight(0, 1);
            myAnimator.SetLayerWeight(1, 0);
        }

    }

    /// <summary>
    /// Layer tests use LayerMask.NameToLayer. A layer name that is not defined gives -1, which no
    /// collider layer matches.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Landing on the GROUND layer sets Grounded and GroundCheck and returns to the base layer,
        // unless the player is dead.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("GROUND") && 
            !Dead)
        {
            
            Grounded = true;
            myAnimator.SetBool("GroundCheck", true);
            myAnimator.SetLayerWeight(0, 1);
            myAnimator.SetLayerWeight(1, 0);
        }

       
        // A Ball costs 25 health and is destroyed on impact.
        if(collision.gameObject.tag == "Ball")
        {
            CurrentHealth = CurrentHealth - 25;
            Destroy(collision.gameObject);
            DamageSes.Play();

        }
        
                // FABSTOP shows the press button with its animator disabled and hides the jump
                // button. The PressHERE handler later turns the animator on.
                if (collision.collider.gameObject.layer == LayerMask.NameToLayer("FABSTOP"))
        {
            PressButtonAnim.SetActive(true);
            PressButton.SetActive(true);
            PressButtonAnim.GetComponent<Animator>().enabled = false;
            PressButtonBack.SetActive(true);
            JumpButton.SetActive(false);
        }

        // Hitting the scarecrow turns its collider back into a trigger, drops the stone, stops the
        // fireball spawner and its animation, shakes the player and runs the field-of-view sweep.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("SCARECROW"))
        {
            ScareCrowTrig.GetComponent<Collider2D>().isTrigger = enabled;
            Destroy(DestroyStoneRopes);
            StoneForEnemy.SetActive(true);

            Shake();

            FireballSpawner.SetActive(false);

            FireballStop.GetComponent<Animator>().enabled = false;

            BlastSes.Play();

            StartCoroutine("WaitForCameraAction");
        }

        // AnahtarAktif is the key state that Level2Text and Level2FinishText require.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("KEY"))
        {
            Destroy(AnahtarEnemy);
            AnahtarAktif.SetActive(true);

            ItemTakenSes.Play();
        }
        // Touching the boss kills at once: health goes to 0 and Dead is set.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BOSS"))
        {
            Dead = true;
            CurrentHealth = 0;
            DamageSes.Play();
            myAnimator.SetTrigger("Hurt");

        }

		// Sets one chain trigger and resets the other, so only one chain state is pending in the
		// Animator.
		if (collision.gameObject.tag == "ChainAnim1")
        {
            myAnimator.SetLayerWeight(0, 0);
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.ResetTrigger("Chain2");
            myAnimator.SetTrigger("Chain1");
        }

        if (collision.gameObject.tag == "ChainAnim2")
        {
            myAnimator.SetLayerWeight(0, 0);
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.ResetTrigger("Chain1");
            myAnimator.SetTrigger("Chain2");
        }
        
        if (collision.gameObject.tag == "FireShot")
        {
            Destroy(collision.gameObject);
            CurrentHealth = CurrentHealth - 50;
            DamageSes.Play();
            myAnimator.SetTrigger("Hurt");
        }
        // Picking up ArrowTrig sets the count to 10 rather than adding to it, and shows the attack
        // button.
        if(collision.gameObject.tag == "ArrowTrig")
        {
            Destroy(collision.gameObject);
            myAnimator.SetTrigger("OkTrue");
            AttackButton.SetActive(true);
            ArrowLeft = 10;
        }
        // Removes the player's Rigidbody2D and so stops physics-driven motion. MyRigidBody
        // compares equal to null from then on.
        if(collision.collider.gameObject.layer == LayerMask.NameToLayer("Destroyer"))
        {
            Destroy(MyRigidBody);
        }
        // A ground trap costs 25 health. Here the Dead trigger fires only when the hit brings
        // health to exactly 0, for example from 25 to 0.
        if(collision.gameObject.tag == "GroundTrap")
        {
            CurrentHealth = CurrentHealth - 25;
            DamageSes.Play();
            if (CurrentHealth == 0)
            {
                myAnimator.SetTrigger("Dead");
            }
            Destroy(collision.gameObject);
            myAnimator.SetTrigger("Hurt");
        }
    }
    /// <summary>
    /// Started by CameraDead. After 3 s it kills the player, which MixedAdjustments then shows
    /// through the retry panel.
    /// </summary>
    IEnumerator waitForDeadCamera()
    {
        yield return new WaitForSeconds(3);
        CurrentHealth = 0;
        Dead = true;

    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        // Keeps Grounded set on every step of ground contact, not only on the first one.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("GROUND") && 
            !Dead)
        {
            
            Grounded = true;
            myAnimator.SetBool("GroundCheck", true);
        }

        // Touching the TRAPS layer kills at once. The trap's collider is destroyed, which ends the
        // contact so this block does not repeat.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("TRAPS"))
        {
            Dead = true;

            myAnimator.SetTrigger("Dead");
            zipla = false;
            Grounded = false;
            Destroy(collision.gameObject.GetComponent<Collider2D>());
            Hiz = 0;
            MyRigidBody.AddForce(new Vector2(0, 0));
            CurrentHealth = 0;
            DamageSes.Play();



        }

        // Parenting to the platform makes its movement carry the player along. OnCollisionExit2D
        // undoes this.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStickLeft"))
        {
            transform.parent = collision.transform;
            myAnimator.SetFloat(0, 0);

            myAnimator.SetBool("GroundCheck", true);
        }
        // Standing on BoneStick1 or BoneStick2 sets the path speed of BoneStick2 to 6, and
        // BoneStick3 moves itself at 6.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStick1"))
        {
            transform.parent = collision.transform;

            Grounded = true;
            myAnimator.SetBool("GroundCheck", true);
            BoneStick2.GetComponent<FollowPath>().speed = 6;
            BoneSticked = true;
            zipla = false;

        }
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStick2"))
        {
            transform.parent = collision.transform;
            Grounded = true;
            myAnimator.SetBool("GroundCheck", true);
            BoneStick2.GetComponent<FollowPath>().speed = 6;
            BoneSticked = true;
            zipla = false;

        }
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStick3"))
        {
            transform.parent = collision.transform;

            myAnimator.SetBool("GroundCheck", true);

            BoneStick3.GetComponent<FollowPath>().speed = 6;
            BoneSticked = true;
            Grounded = true;
            zipla = false;

        }
        // BoneStick4 and the two tagged platforms each set the path speed of BoneStick4 to 7.5.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStick4"))
        {
            transform.parent = collision.transform;
            Grounded = true;
            myAnimator.SetBool("GroundCheck", true);
            BoneStick4.GetComponent<FollowPath>().speed = 7.5f;
            BoneSticked = true;
            zipla = false;
        }

        if(collision.gameObject.tag == "BoneStickNew")
        {
            transform.parent = collision.transform;
            Grounded = true;
            myAnimator.SetBool("GroundCheck", true);
            BoneStick4.GetComponent<FollowPath>().speed = 7.5f;
            BoneSticked = true;
            zipla = false;

        }
        if (collision.gameObject.tag == "BoneStickNew2")
        {
            transform.parent = collision.transform;
            Grounded = true;
            myAnimator.SetBool("GroundCheck", true);
            BoneStick4.GetComponent<FollowPath>().speed = 7.5f;
            BoneSticked = true;
            zipla = false;

        }
        // Touching a chain in the air turns its collider into a trigger so the player passes into
        // it, and pushes the body by (100, 1200). Contacts with other objects reset the Chain1
        // trigger and clear zincir.
        if (collision.gameObject.tag == "Chain1" && Grounded == false)
        {
            collision.gameObject.GetComponent<Collider2D>().isTrigger = enabled;
            zincir = true;
            MyRigidBody.AddForce(new Vector2(100f, 1200));
            myAnimator.SetLayerWeight(1, 1);
            myAnimator.SetTrigger("Chain1");
        }
        else
        {
            myAnimator.ResetTrigger("Chain1");
            zincir = false;
        }

        // Touching Chain2 in the air fires Chain1 as well. The else-if skips Chain1 contacts so
        // that they keep zincir as the block above set it.
        if (collision.gameObject.tag == "Chain2" && Grounded == false)
        {
            collision.gameObject.GetComponent<Collider2D>().isTrigger = enabled;
            zincir = true;
            MyRigidBody.AddForce(new Vector2(100f, 1200f));

            myAnimator.SetLayerWeight(1, 1);
            myAnimator.SetTrigger("Chain1");
        }
        else if (collision.gameObject.tag != "Chain1")
        {
            myAnimator.ResetTrigger("Chain1");
            zincir = false;
        }


    }

    /// <summary>
    /// Leaving the ground or any bone platform clears Grounded and detaches the player from the
    /// platform. BoneStickNew2 only detaches.
    /// </summary>
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("GROUND"))
        {
            
            Grounded = false;
            myAnimator.SetBool("GroundCheck", false);

        }

        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStick1"))
        {
            Grounded = false;
            transform.parent = null;
            
        }
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStick2"))
        {
            Grounded = false;
            transform.parent = null;
            
        }
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStick3"))
        {
            transform.parent = null;
            Grounded = false;
        }
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStick4"))
        {
            transform.parent = null;
            Grounded = false;
        }

        if(collision.gameObject.tag == "BoneStickNew")
        {
            transform.parent = null;
            Grounded = false;
        }
        if (collision.gameObject.tag == "BoneStickNew2")
        {
            transform.parent = null;
        }

    }

    /// <summary>
    /// Called every frame from MixedAdjustments. It shows exactly one icon for the exact values
    /// 100, 75, 50 and 25, and Health[0] for anything at or below 0. A value between those steps,
    /// such as 60, leaves the icons as they were.
    /// </summary>
    void HealthCheck()
    {
        if (CurrentHealth == 100)
        {
            Health[3].enabled = false;
            Health[4].enabled = true;
            Health[2].enabled = false;
            Health[1].enabled = false;
            Health[0].enabled = false;
        }
        if (CurrentHealth == 75)
        {
            Health[3].enabled = true;
            Health[4].enabled = false;
            Health[2].enabled = false;
            Health[1].enabled = false;
            Health[0].enabled = false;
        }
        if (CurrentHealth == 50)
        {
            Health[3].enabled = false;
            Health[4].enabled = false;
            Health[2].enabled = true;
            Health[1].enabled = false;
            Health[0].enabled = false;
        }
        if (CurrentHealth == 25)
        {
            Health[3].enabled = false;
            Health[4].enabled = false;
            Health[2].enabled = false;
            Health[1].enabled = true;
            Health[0].enabled = false;
        }
        if (CurrentHealth <= 0)
        {
            Health[3].enabled = false;
            Health[4].enabled = false;
            Health[2].enabled = false;
            Health[1].enabled = false;
            Health[0].enabled = true;
        }
        
      
       
    }

    /// <summary>
    /// Spawns the projectile at the player's position. Facing left, it is rotated 180° about z and
    /// launched along Vector2.left, otherwise along Vector2.right.
    /// </summary>
    public void BicakFirlat(int value) // Ok Atma Fonksiyonu
    {
        if (sagaBak)
        {
            GameObject bicak = Instantiate(bicakPrefab, transform.position,
                Quaternion.identity);
            bicak.GetComponent<Bicak>().Initialize(Vector2.right);
        }
        else
        {
            GameObject bicak = Instantiate(bicakPrefab, transform.position,
               Quaternion.Euler(new Vector3(0f, 0f, 180f)));
            bicak.GetComponent<Bicak>().Initialize(Vector2.left);
        }
    }
    /// <summary>
    /// Records the current pose as the rest pose and starts a 150-frame shake, played out by
    /// MixedAdjustments.
    /// </summary>
    public void Shake()
    {
        originPosition = transform.position;
        originRotation = transform.rotation;
        shake_intensity = 0.3f;
        shake_decay = 0.002f;
    }
    /// <summary>
    /// Loads build index 1 synchronously.
    /// </summary>
    public void OnClick()
    {
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Takes one arrow off the count. The label picks up the change on the next frame in
    /// MixedAdjustments.
    /// </summary>
    public void ArrowCount()
    {
        ArrowLeft -= 1;
    }

    /// <summary>
    /// Runs the same boss-press steps as the PressBOSS branch in MixedAdjustments2, without
    /// dropping the TNT warning.
    /// </summary>
    public void OnPress()
    {
        BossStone.SetActive(enabled);
        TNTObject.GetComponent<Animator>().enabled = true;
        BossRopes.SetActive(!enabled);
        Destroy(RopeTrigDest);
        Shake();


        Destroy(PressButtonForBOSS, 1);
        RockRigid.SetActive(true);
        BlastSes.Play();
    }

    public void ForJump(string name)
    {
        if (Input.GetButtonDown("Jump") && Grounded)
        {
            zipla = true;
            atak = false;
        }
        else
        {
            zipla = false;
        }
    }

    /// <summary>
    /// Steps the main camera's field of view by 1 every 0.1 s, from 80 up to 110 and back down to
    /// 80. That is 61 steps, about 6.1 s in all.
    /// </summary>
    IEnumerator WaitForCameraAction()
    {
        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 80;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 81;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 82;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 83;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 84;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 85;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 86;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 87;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 88;
        
        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 89;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 90;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 91;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 92;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 93;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 94;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 95;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 96;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 97;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 98;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 99;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 100;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 101;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 102;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 103;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 104;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 105;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 106;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 107;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 108;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 109;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 110;
        


        // Second half: from 109 back down to 80, one degree every 0.1 s.
        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 109;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 108;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 107;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 106;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 105;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 104;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 103;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 102;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 101;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 100;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 99;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 98;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 97;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 96;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 95;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 94;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 93;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 92;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 91;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 90;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 89;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 88;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 87;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 86;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 85;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 84;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 83;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 82;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 81;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 80;
    }

    /// <summary>
    /// orthographicSize affects the main camera only when it uses orthographic projection.
    /// </summary>
    IEnumerator WaitForEndCameraSize()
    {
        yield return new WaitForSeconds(0.1f);
        Camera.main.orthographicSize = 20;
    }

    /// <summary>
    /// Steps the field of view down by 1 every 0.1 s from 80 to 60. That is 21 steps, about 2.1 s,
    /// and it ends at 60.
    /// </summary>
    IEnumerator WaitForCameraActionMinus()
    {
        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 80;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 79;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 78;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 77;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 76;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 75;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 74;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 73;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 72;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 71;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 70;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 69;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 68;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 67;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 66;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 65;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 64;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 63;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 62;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 61;

        yield return new WaitForSeconds(0.1f);
        Camera.main.fieldOfView = 60;
    }
    /// <summary>
    /// Starts an async load of the build index passed by the caller.
    /// </summary>
    public void RestartLevel (int count)
    {
        Application.LoadLevelAsync(count);
    }

    /// <summary>
    /// Per-frame housekeeping called from Update: Escape loads scene 0, then health icons, shake,
    /// wine buttons, arrow label and the death panel are handled.
    /// </summary>
    private void MixedAdjustments()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevelAsync(0);
        }
        HealthCheck();
        if (shake_intensity > 0)
        {
            // Offsets the position randomly inside a sphere of radius shake_intensity, and nudges
            // each quaternion component by up to ±0.2 times the intensity. For example, 0.3 gives
            // ±0.06.
            transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
            transform.rotation = new Quaternion(
                originRotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
            shake_intensity -= shake_decay;
            // When the intensity runs out, the exact rest pose is restored.
            if (shake_intensity <= 0)
            {
                transform.position = originPosition;
                transform.rotation = originRotation;
            }
        }

        // The wine is offered only with Skor at 20 or more (see OnTriggerStay2D). Buying it sets
        // health to 100, removes the wine, takes 20 gold and removes both choice buttons.
        if (CrossPlatformInputManager.GetButtonDown("BuyWine"))
        {
            CurrentHealth = 100;

            Destroy(Wine);
            Skor = Skor - 20;
            zipla = false;
            GoldText.text = (Skor).ToString();
            Destroy(BuyWineButton);
            Destroy(DontBuyWine);
            JumpObject.SetActive(true);
        }
        if (CrossPlatformInputManager.GetButtonDown("DontBuy"))
        {

            Destroy(DontBuyWine);
            Destroy(BuyWineButton);
            JumpObject.SetActive(true);
        }





        // Refreshed every frame, so changes to ArrowLeft made anywhere appear without further
        // calls.
        ArrowText.text = ArrowLeft.ToString();




        // The second check runs after the first and sets the jump button again, so its final state
        // each frame follows DontBuyWine.
        if (BuyWineButton != null && BuyWineButton.activeSelf == true)
        {
            JumpButton.SetActive(false);
        }
        else
        {
            
            JumpButton.SetActive(true);
        }
        if (DontBuyWine != null && DontBuyWine.activeSelf == true)
        {
            JumpButton.SetActive(false);
        }
        else
        {
            JumpButton.SetActive(true);
        }

        // Runs every frame while dead: it shows the retry panel, removes the attack button, stops
        // the boss if there is one and fires the Dead trigger.
        if (CurrentHealth == 0 || Dead)
        {
            TryAgainLevel1.SetActive(true);

            Destroy(AttackButton);
            if (TrollBoss != null)
            {
                TrollBoss.Speed = 0;
            }
            myAnimator.SetTrigger("Dead");
        }
    }


}
