/*
 * Runs this level's rules for the player against the PlayerMain component on a parent. Start gives
 * 40 arrows and hides the troll warlords, the OPAL and Elixir markers and the bomb button;
 * entering tagged triggers later reveals trolls and texts. Collisions with trolls cost health, and
 * touching the opal and elixir pickups turns on their markers. The TextFinish trigger requires
 * both markers before it ends the level and starts WaitOnLevel4. Standing in the TNT trigger swaps
 * the attack button for the bomb button, and a "PressTNT" press in Update sets off the blast.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class PlayerMain_Level3 : MonoBehaviour
{
    #region Level3 Variables
    //Level3 Planlar
    PlayerMain PlayerMainScript;
    PlayerMain_Level2 Level2PlayerMainScript;
    PlayerMain_Level3 Level3PlayerMainScript;
    TrollWarlord Troll;
    /// <summary>
    /// Must hold at least 11 entries, as Start indexes 0 to 10; the Troll1 to Troll5 triggers
    /// reveal only entries 0 to 4.
    /// </summary>
    public GameObject[] TrollWarlords;
    public GameObject OPAL, Elixir;
    public GameObject TNT;
    public GameObject BombButton;
    public GameObject BlastAnim;
    public GameObject BlastAfterRocks;
    public GameObject BoneOnBlast;
    public GameObject TextStart;
    public GameObject TextFinish;
    /// <summary>
    /// Falls back in Start to an AudioSource on this object when left unassigned.
    /// </summary>
    public AudioSource ItemTakenSes;
    public GameObject TryAgainLevel3;
    #endregion

    #region Unity Monobehaviour Functions
    private void Start()
    {
        Camera.main.orthographicSize = 8f;
        //Referaces Gameobjects
        PlayerMainScript = gameObject.GetComponentInParent<PlayerMain>();
        Level2PlayerMainScript = gameObject.GetComponentInParent<PlayerMain_Level2>();
        Level3PlayerMainScript = gameObject.GetComponentInParent<PlayerMain_Level3>();
        Troll = GetComponentInParent<TrollWarlord>();
        //Arrow Default Statements
        Level2PlayerMainScript.GetComponent<PlayerMain>().ArrowLeft = 40;
        //TrollWarlords 
        TrollWarlords[0].SetActive(false);
        TrollWarlords[1].SetActive(false);
        TrollWarlords[2].SetActive(false);
        TrollWarlords[3].SetActive(false);
        TrollWarlords[4].SetActive(false);
        TrollWarlords[5].SetActive(false);
        TrollWarlords[6].SetActive(false);
        TrollWarlords[7].SetActive(false);
        TrollWarlords[8].SetActive(false);
        TrollWarlords[9].SetActive(false);
        TrollWarlords[10].SetActive(false);
        OPAL.SetActive(false);
        Elixir.SetActive(false);

        //Button
        BombButton.SetActive(false);
        TNT.SetActive(true);
        //UI Others
        BlastAnim.SetActive(false);
        BlastAfterRocks.SetActive(true);
        BoneOnBlast.SetActive(true);

        //Texts
        TextStart.SetActive(false);
        TextFinish.SetActive(false);

        //Sesler
        if (ItemTakenSes == null) ItemTakenSes = GetComponent<AudioSource>();
        TryAgainLevel3.SetActive(false);
    }
    private void Update()
    {
        //Bomb Press
        if (CrossPlatformInputManager.GetButtonDown("PressTNT"))
        {
            // On the press: the blast effect shows for 0.75 s and the camera shakes. The rocks get
            // a Rigidbody2D with gravity scale 2, so they fall before being destroyed after 5 s.
            BlastAnim.SetActive(true);
            Destroy(BlastAnim, 0.75f);
            PlayerMainScript.BlastSes.Play();
            PlayerMainScript.Shake();
            Destroy(BombButton);
            TNT.GetComponent<Animator>().enabled = true;
            BlastAfterRocks.AddComponent<Rigidbody2D>().gravityScale = 2f;
            Destroy(BlastAfterRocks, 5f);
            Destroy(BoneOnBlast);
            Destroy(TNT);
        }
        //Button Attack
        if (BombButton != null && PlayerMainScript.AttackButton != null && PlayerMainScript.AttackButton.activeSelf == true)
        {
            BombButton.SetActive(false);
        }

        //Try Again Level3
        if (PlayerMainScript.CurrentHealth <= 0 || PlayerMainScript.Dead == true)
        {
            TryAgainLevel3.SetActive(true);
        }
    }

    #endregion


    #region Collision And Triggers Controls 
    /// <summary>
    /// The two if/else pairs are independent, so every collision sets KarakterHizi to 0.01. A
    /// TrollWarlord hit (25 damage) reaches the second else, a TrollKing hit (50) reaches the first
    /// else, and any other contact reaches both.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "TrollWarlord")
        {
            PlayerMainScript.CurrentHealth = PlayerMainScript.CurrentHealth - 25;
            PlayerMainScript.GetComponent<Animator>().SetTrigger("Hurt");
            PlayerMainScript.DamageSes.Play();
        }
        else
        {
            PlayerMainScript.GetComponent<Animator>().SetFloat("KarakterHizi", 0.01f);
        }

        if (collision.gameObject.tag == "TrollKing")
        {
            PlayerMainScript.CurrentHealth = PlayerMainScript.CurrentHealth - 50;
            PlayerMainScript.GetComponent<Animator>().SetTrigger("Hurt");
            PlayerMainScript.DamageSes.Play();
        }
        else
        {
            PlayerMainScript.GetComponent<Animator>().SetFloat("KarakterHizi", 0.01f);
        }

        //Opal
        if (collision.gameObject.tag == "Level3Opal")
        {
            // Turning on the OPAL and Elixir markers is what records the pickups; TextFinish tests
            // their activeSelf.
            OPAL.SetActive(true);
            Destroy(collision.gameObject);
            ItemTakenSes.Play();
        }

        //Elixir
        if (collision.gameObject.tag == "Elixir")
        {
            Elixir.SetActive(true);
            Destroy(collision.gameObject);
            ItemTakenSes.Play();
        }
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        //Chain Knot
        if (collision.gameObject.tag == "Chain1")
        {
            // Touching either chain collider sets PlayerMain's gravity scale to 2 on every step of
            // contact.
            PlayerMainScript.GetComponent<Rigidbody2D>().gravityScale = 2f;
        }
        if (collision.gameObject.tag == "Chain2")
        {
            PlayerMainScript.GetComponent<Rigidbody2D>().gravityScale = 2f;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        //TrollWarlords
        if (other.gameObject.tag == "Troll1")
        {
            TrollWarlords[0].SetActive(true);
        }
        if (other.gameObject.tag == "Troll2")
        {
            TrollWarlords[1].SetActive(true);
        }
        if (other.gameObject.tag == "Troll3")
        {
            TrollWarlords[2].SetActive(true);
        }
        if (other.gameObject.tag == "Troll4")
        {
            TrollWarlords[3].SetActive(true);
        }
        if (other.gameObject.tag == "Troll5")
        {
            TrollWarlords[4].SetActive(true);
        }

        //Level3 Text1
        if (other.gameObject.tag == "TextStart")
        {
            TextStart.SetActive(true);
            Destroy(TextStart, 10f);
            Destroy(other.gameObject, 11f);
            PlayerMainScript.OkumaSes.Play();
        }

        // Fires only once both items are collected. The player's Rigidbody2D goes after 2 s and
        // its collider after 2.5 s, movement and grounding are cleared, and WaitOnLevel4, started
        // by name, changes the scene.
        if (other.gameObject.tag == "TextFinish" && OPAL.activeSelf == true && Elixir.activeSelf == true)
        {
            Destroy(gameObject.GetComponent<Rigidbody2D>(), 2f);
            Destroy(gameObject.GetComponent<Collider2D>(), 2.5f);
            TextFinish.SetActive(true);
            Destroy(TextFinish, 10f);
            Destroy(other.gameObject, 10f);
            PlayerMainScript.GetComponent<Animator>().SetFloat("KarakterHizi", 0);
            PlayerMainScript.OkumaSes2.Play();
            PlayerMainScript.Grounded = false;
            PlayerMainScript.Hiz = 0;
            StartCoroutine("WaitOnLevel4");
        }

        if (other.gameObject.tag == "BuyArrow")
        {
            ItemTakenSes.Play();
        }

    }
    /// <summary>
    /// Runs per overlapping trigger each step, so with several overlaps the last one handled
    /// decides the gravity scale. A chain sets 1.5 and pushes this object's body by (50, 100) each
    /// step, ChainDown sets 10, and any other tag sets 5.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        //Chain
        if (other.gameObject.tag == "Chain1")
        {
            PlayerMainScript.GetComponent<Rigidbody2D>().gravityScale = 1.5f;
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(50, 100));
        }
        if (other.gameObject.tag == "Chain2")
        {
            PlayerMainScript.GetComponent<Rigidbody2D>().gravityScale = 1.5f;
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(50, 100));
        }

        if (other.gameObject.tag == "ChainDown")
        {
            PlayerMainScript.GetComponent<Rigidbody2D>().gravityScale = 10f;
        }
        else if (other.gameObject.tag != "Chain1" && other.gameObject.tag != "Chain2")
        {
            PlayerMainScript.GetComponent<Rigidbody2D>().gravityScale = 5f;
        }

        //Bomb Statement

        if (other.gameObject.tag == "TNT")
        {
            // The zoom to 15 is not undone in OnTriggerExit2D, which only swaps the buttons back.
            BombButton.SetActive(true);
            PlayerMainScript.AttackButton.SetActive(false); // for attack button
            Camera.main.orthographicSize = 15f;
        }


    }

    private void OnTriggerExit2D(Collider2D other)
    {
        //Bomb Statement
        if (other.gameObject.tag == "TNT")
        {
            BombButton.SetActive(false);
            PlayerMainScript.AttackButton.SetActive(true); //for attack button
        }
    }
    #endregion

    #region Bottom CustomizedFunctions

    /// <summary>
    /// Waits 10 s of scaled time, then begins an asynchronous load of build index 8.
    /// </summary>
    IEnumerator WaitOnLevel4()
    {
        yield return new WaitForSeconds(10f);
        SceneManager.LoadSceneAsync(8);
    }

    #endregion
}
