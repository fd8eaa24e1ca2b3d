/*
 * Runs this level's rules for the player on top of the PlayerMain component found on a parent,
 * reading and writing its health, score, buttons, animator and sounds. Start hides the level's
 * enemies, effects, texts and TNT button. Tagged collisions and triggers then reveal them, deal
 * damage, add score, show timed story texts with camera zoom changes, and end the level. A TNT
 * press is caught in Update into the bombBasildi flag and carried out in FixedUpdate through
 * ButtonConfigs. Once health reaches zero, AfterDie shows the try-again screen each physics step
 * and strips the player's physics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class PlayerMain_Level2 : MonoBehaviour
{
    #region Unity Monobehaviour Functions

    /// <summary>
    /// Set once in Start with GetComponentInParent, and nearly every other method uses it, so this
    /// component must sit on or below an object that carries PlayerMain.
    /// </summary>
    PlayerMain PlayerMainScript;

    public GameObject AttackButton;
    public GameObject JumpButtons;

    //GameObjects
    public GameObject EnemySpawner;
    public GameObject TNTbomb;
    public GameObject TNTButton;
    public GameObject blastanim;
    public GameObject Mine2ForDestroy;
    public GameObject RockPartsForDestroyedMines;
    public GameObject TreasureAfterTNT;
    public GameObject BossEnemy;


    //texts
    public GameObject text1;
    public GameObject text2;
    public GameObject text3;
    public GameObject text4;
    public GameObject text5;
    public GameObject text6;

    //try Again
    public GameObject Level2TryAgain;

    /// <summary>
    /// Set by Update on a "BombTNT" press and cleared by ButtonConfigs, so a press seen in a
    /// rendered frame still reaches the next physics step even when no FixedUpdate runs in that
    /// frame.
    /// </summary>
    bool bombBasildi;

    void Start()
    {
        //Camera Size
        Camera.main.orthographicSize = 5f;
        //Object Calling
        PlayerMainScript = GetComponentInParent<PlayerMain>();
        PlayerMainScript.GetComponent<Animator>().SetTrigger("OkTrue");

        //Arrow Default Statement
        PlayerMainScript.ArrowLeft = 10;

        //Button Deactive or Active Statement
        AttackButton.SetActive(true);
        JumpButtons.SetActive(true);
        EnemySpawner.SetActive(false);
        TNTButton.SetActive(false);
        blastanim.SetActive(false);
        Mine2ForDestroy.SetActive(true);
        RockPartsForDestroyedMines.SetActive(false);
        TreasureAfterTNT.SetActive(false);
        BossEnemy.SetActive(false);

        //Texts DeActive
        text1.SetActive(false);
        text2.SetActive(false);
        text3.SetActive(false);
        text4.SetActive(false);
        text5.SetActive(false);
        text6.SetActive(false);

        //Arrow button count
        PlayerMainScript.ArrowLeft = 10;

        //Try Again Level2
        Level2TryAgain.SetActive(false);
    }


    void Update()
    {
        //A press lasts one rendered frame; it waits here for the next physics step
        if (CrossPlatformInputManager.GetButtonDown("BombTNT"))
        {
            bombBasildi = true;
        }
    }

    void FixedUpdate()
    {
        AfterDie();
        // The first ButtonConfigs call in a step consumes a pending press. The two later calls in
        // this method find bombBasildi already false, because Update cannot run between them.
        ButtonConfigs();

        //When On Ground Animator Skill Exit
        if (PlayerMainScript.Grounded)
        {
            PlayerMainScript.GetComponent<Animator>().SetTrigger("OkTrue");
        }

 

        //Disabling Second JumpButton
        if (TNTButton != null && TNTButton.activeSelf == true && PlayerMainScript.JumpButton.activeSelf == true)
        {
            // While the TNT button and PlayerMain's jump button are both visible, PlayerMain's
            // attack and jump buttons are hidden, so only the TNT control shows.
            PlayerMainScript.AttackButton.SetActive(false);
            PlayerMainScript.JumpButton.SetActive(false);
        }

        //Button On-OFF Config
        ButtonConfigs();
        //Boss Die
        if (PlayerMainScript.CurrentHealth <= 0 && BossEnemy.activeSelf)
        {
            // Checked every physics step, so while the condition holds, the BossDie trigger and
            // the audio stop repeat each step on the first active MainEnemy found.
            FindObjectOfType<MainEnemy>().GetComponent<Animator>().SetTrigger("BossDie");
            FindObjectOfType<MainEnemy>().GetComponent<AudioSource>().Stop();
        }

        //Button On-OFF Config
        ButtonConfigs();
    }

    #endregion


    #region Unity Collision Control

    /// <summary>
    /// The tag checks are separate ifs. A LowEnemy hit costs 25 health and a MainEnemy hit costs
    /// 50. From 100, two boss hits reach 0, which shows Level2TryAgain and destroys PlayerMain's
    /// attack button at once.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "LowEnemy")
        {
            PlayerMainScript.CurrentHealth = PlayerMainScript.CurrentHealth - 25;
            PlayerMainScript.DamageSes.Play();
        }

        //BoneStick Player Control
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("BoneStick2"))
        {
            // One-time nudge to the right on contact: at a 0.02 s fixed step this moves the player
            // 0.02 units.
            transform.position += Vector3.right * 1f * Time.fixedDeltaTime;
            PlayerMainScript.GetComponent<Animator>().SetBool("GroundCheck", true);
            PlayerMainScript.BoneStick2.GetComponent<FollowPath>().speed = 2f;
            PlayerMainScript.BoneSticked = true;
        }

        //Main Enemy
        if (collision.gameObject.tag == "MainEnemy")
        {
            // BossAttack stays true while the player touches the boss and is cleared in
            // OnCollisionExit2D.
            collision.gameObject.GetComponent<Animator>().SetBool("BossAttack", true);
            PlayerMainScript.CurrentHealth = PlayerMainScript.CurrentHealth - 50;
            PlayerMainScript.DamageSes.Play();
            if(PlayerMainScript.CurrentHealth <= 0)
            {
                Level2TryAgain.SetActive(true);
                Destroy(PlayerMainScript.AttackButton);
            }
        }
    }
    private void OnCollisionStay2D(Collision2D collision)
    {

    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "MainEnemy")
        {
            collision.gameObject.GetComponent<Animator>().SetBool("BossAttack", false);
        }
    }
    #endregion


    #region Unity Trigger Controllers

    private void OnTriggerEnter2D(Collider2D other)
    {

        //Mine1
        if (other.gameObject.tag == "Mine1")
        {
            EnemySpawner.SetActive(true);
        }

        //Mine2
        if (other.gameObject.tag == "Mine2")
        {
            // Swaps the attack control for the TNT button; presses on it are read in Update as
            // "BombTNT".
            TNTButton.SetActive(true);
            AttackButton.SetActive(false);

        }

        //Treasure
        if (other.gameObject.tag == "Treasure")
        {
            // Adds 50 per treasure (Skor 30 becomes 80), refreshes GoldText and destroys the
            // pickup so it cannot be counted again.
            PlayerMainScript.Skor = PlayerMainScript.Skor + 50;
            PlayerMainScript.GoldText.text = PlayerMainScript.Skor.ToString();
            PlayerMainScript.CoinSes.Play();
            Destroy(other.gameObject);

        }
        //Text Level2
        if (other.gameObject.tag == "Text1" && text1 != null)
        {
            // Each story text shows only once. It is destroyed 10 s later, after which Unity's
            // null check on the field is true and the guard skips it. Text1, Text3, Text5 and
            // Text6 zoom to 10, Text2 zooms to 8, and Text4 leaves the zoom alone.
            text1.SetActive(true);
            Destroy(text1, 10f);
            Camera.main.orthographicSize = 10f;
            PlayerMainScript.OkumaSes.Play();
        }

        if (other.gameObject.tag == "Text3" && text3 != null)
        {
            text3.SetActive(true);
            Destroy(text3, 10f);
            Camera.main.orthographicSize = 10f;
            PlayerMainScript.OkumaSes.Play();
        }

        if (other.gameObject.tag == "Text2" && text2 != null)
        {
            text2.SetActive(true);
            Destroy(text2, 10f);
            Camera.main.orthographicSize = 8f;
            PlayerMainScript.OkumaSes2.Play();
        }

        if (other.gameObject.tag == "Text4" && text4 != null)
        {
            text4.SetActive(true);
            Destroy(text4, 10f);
            PlayerMainScript.OkumaSes2.Play();
        }

        if (other.gameObject.tag == "Text5" && text5 != null)
        {
            text5.SetActive(true);
            Destroy(text5, 10f);
            Camera.main.orthographicSize = 10f;
            PlayerMainScript.OkumaSes.Play();
        }
        //Text for Level2
        if (other.gameObject.tag == "Text6" && text6 != null)
        {
            text6.SetActive(true);
            Destroy(text6, 10f);
            Camera.main.orthographicSize = 10f;
            PlayerMainScript.OkumaSes2.Play();

        }

        //Boss Wake
        if (other.gameObject.tag == "BossWake")
        {
            BossEnemy.SetActive(true);
        }

        //Buy Arrow
        if (other.gameObject.tag == "BuyArrow" && PlayerMainScript.Skor > 0)
        {
            // Plays the pickup sound only when Skor is above zero; no score or arrow count changes
            // here.
            PlayerMainScript.ItemTakenSes.Play();
        }


        //Level2 Text6 next level
        if (other.gameObject.tag == "Level3FinishText")
        {
            // Ends the level: freezes movement, removes this object's Rigidbody2D, zooms out to
            // 20, enlarges the object tagged Level2Back fourfold and shows 0 in GoldText. An
            // object tagged Level2Back must exist, or FindGameObjectWithTag yields null and the
            // scaling line throws.
            if (text6 != null) text6.SetActive(true);
            // Started by name, so the string must match the coroutine method exactly; renaming
            // wait breaks this without a compile error.
            StartCoroutine("wait");
            this.gameObject.GetComponent<Animator>().SetTrigger("OkTrue");
            PlayerMainScript.Hiz = 0f;
            PlayerMainScript.GetComponent<Animator>().SetTrigger("OkTrue");
            PlayerMainScript.GetComponent<Animator>().SetFloat("KarakterHizi", 0);
            PlayerMainScript.Hiz = 0;
            PlayerMainScript.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 0));
            Destroy(this.gameObject.GetComponent<Rigidbody2D>());
            Camera.main.orthographicSize = 20f;
            PlayerMainScript.GoldText.text = (PlayerMainScript.Skor - PlayerMainScript.Skor).ToString();
            PlayerMainScript.Hiz = 0;
            GameObject.FindGameObjectWithTag("Level2Back").transform.localScale = new Vector3(4f, 4f, 4f);
            Camera.main.orthographicSize = 20f;
            PlayerMainScript.GoldText.text = (PlayerMainScript.Skor - PlayerMainScript.Skor).ToString();

        }


    }

    /// <summary>
    /// Waits 7.5 s of scaled game time, then begins an asynchronous load of build index 6 without
    /// waiting for it to finish.
    /// </summary>
    IEnumerator wait()
    {

        yield return new WaitForSeconds(7.5f);
        SceneManager.LoadSceneAsync(6);
    }

    /// <summary>
    /// Runs each physics step for every trigger the player overlaps, so the else branch also fires
    /// for any other overlapping trigger, including ChainRope, and re-enables the jump button. The
    /// wine offer needs Skor of at least 20 and an active Wine object. Its buy button is scheduled
    /// for removal after 20 s and the other button after 10 s.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        //Wine Woman Check Buy Interval
        if (other.gameObject.tag == "HealthWoman" && PlayerMainScript.Skor >= 20 && PlayerMainScript.Wine != null && PlayerMainScript.Wine.activeSelf == true)
        {
            if (PlayerMainScript.BuyWineButton != null) PlayerMainScript.BuyWineButton.SetActive(true);
            if (PlayerMainScript.DontBuyWine != null) PlayerMainScript.DontBuyWine.SetActive(true);
            PlayerMainScript.JumpButton.SetActive(false);
            Destroy(PlayerMainScript.BuyWineButton, 20f);
            Destroy(PlayerMainScript.DontBuyWine, 10f);
        }
        else
        {
            if (PlayerMainScript.BuyWineButton != null) PlayerMainScript.BuyWineButton.SetActive(false);
            PlayerMainScript.JumpButton.SetActive(true);
        }

        // Chainup
        if (other.gameObject.tag == "ChainRope")
        {
            // Lifts the player 10 units per second while inside the rope (0.2 units per 0.02 s
            // step) and moves full animator weight from the base layer to layer 1.
            gameObject.transform.position += Vector3.up * 10 * Time.fixedDeltaTime;
            PlayerMainScript.GetComponent<Animator>().SetLayerWeight(1, 1f);
            PlayerMainScript.GetComponent<Animator>().SetLayerWeight(0, 0f);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        //Chain
        if (other.gameObject.tag == "ChainRope")
        {
            // Gives one last lift of 5 × fixedDeltaTime on leaving and keeps the animator weighted
            // on layer 1.
            gameObject.transform.position += Vector3.up * 5f * Time.fixedDeltaTime;
            PlayerMainScript.GetComponent<Animator>().SetLayerWeight(1, 1f);
            PlayerMainScript.GetComponent<Animator>().SetLayerWeight(0, 0f);
        }
    }
    #endregion

    #region Unity Customized Functions
    void ButtonConfigs()
    {
        //Use Dynamite Stuff
        if (bombBasildi)
        {
            // Cleared first so the sequence runs once per press. Then the blast effect shows for
            // 0.7 s; the mine, one LowEnemy, the TNT button and the enemy spawner are destroyed;
            // and the rock debris and treasure are revealed.
            bombBasildi = false;
            blastanim.SetActive(true);
            Destroy(blastanim, 0.7f);
            Destroy(Mine2ForDestroy);
            Destroy(GameObject.FindGameObjectWithTag("LowEnemy"));
            RockPartsForDestroyedMines.SetActive(true);
            PlayerMainScript.BlastSes.Play();
            PlayerMainScript.Shake();
            TNTbomb.GetComponent<Animator>().enabled = true;
            Destroy(Mine2ForDestroy);
            Destroy(TNTButton);
            Destroy(EnemySpawner);
            TreasureAfterTNT.SetActive(true);

            //Destroy Enemy After Blast Anim
            GameObject lowEnemy = GameObject.FindGameObjectWithTag("LowEnemy");
            if (lowEnemy != null && lowEnemy.activeSelf == true)
            {
                Destroy(lowEnemy);
            }

            //Attack Button Config
            if (TNTButton.activeSelf == true)
            {
                AttackButton.SetActive(false);
            }

        }
    }


    /// <summary>
    /// Loads the scene with the given build index synchronously through the legacy
    /// Application.LoadLevel call.
    /// </summary>
    public void RestartLevel2(int count)
    {
        Application.LoadLevel(count);
    }

    /// <summary>
    /// Called every physics step. Once health is at or below zero it shows the try-again screen,
    /// destroys this component's AttackButton, and removes PlayerMain's Rigidbody2D and Collider2D
    /// after 0.3 s so the player stops taking part in physics.
    /// </summary>
    public void AfterDie()
    {
        if (PlayerMainScript.CurrentHealth <= 0)
        {
            Level2TryAgain.SetActive(true);
            Destroy(AttackButton);
            //RigidBody Destroy
            Destroy(PlayerMainScript.GetComponent<Rigidbody2D>(), 0.3f);
            Destroy(PlayerMainScript.GetComponent<Collider2D>(), 0.3f);
        }
    }

    #endregion

    /// Level2 Bitiş
}
