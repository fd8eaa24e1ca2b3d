/*
 * Runs the level's script on a child of the player, reading health, music, shake and the attack
 * button from the parent PlayerMain found in Start, so Start must run before anything else. Start
 * resets the scene to its opening state. OnTriggerEnter2D turns trigger touches into progress: it
 * consumes dynamite pickups, spawns enemies and marks the charge ready. OnTriggerStay2D and
 * OnTriggerExit2D then swap the attack button and the TNT button. Update polls the TNT button once a
 * rendered frame and runs the ending, whose TheEnd coroutine reloads build index 0 after 45 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerMain_Level5 : MonoBehaviour
{


    /// <summary>
    /// Set in Start from the parent; every other method dereferences it, so a missing PlayerMain
    /// throws on the first frame.
    /// </summary>
    PlayerMain MainPlayerScript;
    /// <summary>
    /// The three Dynamite objects are carried-stick indicators, and their activeSelf flags are the
    /// only record of which sticks were collected (checked before placing the charge).
    /// </summary>
    public GameObject Dynamite1;
    public GameObject Dynamite2;
    public GameObject Dynamite3;
    public GameObject TrollKing2;
    public GameObject TrollKing3;
    public GameObject TrollKing4;
    public GameObject TrollKing5;
    public GameObject TrollKing6;
    public GameObject TrollKing7;
    public GameObject TrollKing8;
    public GameObject TotalCastle;
    public GameObject PutDynamitesHere;
    public GameObject DynamiteReady;
    public GameObject TNTButton;
    public GameObject TNT;
    public GameObject Blast;
    public GameObject TryAgainLevel5;
    public GameObject Text1;
    public GameObject Text2;
    public GameObject Text3;
    public GameObject Text4;
    public GameObject Text5;
    public GameObject Yeti;
    public GameObject Mage1;
    public GameObject Mage2;
    public GameObject Mage3;
    public GameObject MageArm;
    public GameObject MageLight;
    public AudioSource EndMusic;
    public AudioSource Kayıt;


    public GameObject Fireball1;
    public GameObject Fireball2;

    // Use this for initialization
    void Start ()
	{
	    // Normal play view; the ending widens it to 20, a view about 3.6 times larger.
	    Camera.main.orthographicSize = 5.5f;
        MainPlayerScript = GetComponentInParent<PlayerMain>();

	    TryAgainLevel5.SetActive(false);

	    Dynamite1.SetActive(false);
	    Dynamite2.SetActive(false);
	    Dynamite3.SetActive(false);

	    TrollKing2.SetActive(false);
	    TrollKing3.SetActive(false);
	    TrollKing4.SetActive(false);
	    TrollKing5.SetActive(false);
	    TrollKing6.SetActive(false);
	    TrollKing7.SetActive(false);
	    TrollKing8.SetActive(false);

        DynamiteReady.SetActive(false);
        TNTButton.SetActive(false);
        TNT.SetActive(true);

        Yeti.SetActive(false);

        TotalCastle.SetActive(true);
        Blast.SetActive(false);
        PutDynamitesHere.SetActive(true);

	    Mage1.SetActive(true);
	    Mage2.SetActive(true);
	    Mage3.SetActive(false);

        MageArm.SetActive(true);
        MageLight.SetActive(false);

        Text1.SetActive(false);
	    Text2.SetActive(false);
	    Text3.SetActive(false);
	    Text4.SetActive(false);
	    Text5.SetActive(false);

        // An audio field left empty in the inspector takes the AudioSource on this object.
        if (EndMusic == null) EndMusic = GetComponent<AudioSource>();
        if (Kayıt == null) Kayıt = GetComponent<AudioSource>();
    } 

    private void Update()
    {


        // TheEnd starts first, so the reload 45 seconds later is already scheduled before the rest
        // of this block runs.
        if (CrossPlatformInputManager.GetButtonDown("Level5TNT"))
        {
            StartCoroutine("TheEnd");
            Camera.main.orthographicSize = 20;
            Text5.SetActive(true);
            // An object tagged Level5Back must exist now; otherwise the lookup returns null and
            // the exception aborts the rest of the block.
            GameObject.FindGameObjectWithTag("Level5Back").transform.localScale = new Vector3(5f, 5f, 5f);
            MainPlayerScript.MainBackMusic.Stop();
            MainPlayerScript.MainBackMusic.Stop();
            Kayıt.enabled = true;
            EndMusic.enabled = true;
            TNT.GetComponent<Animator>().enabled = true;

            // The blast is shown, then removed after 0.75 s, and the TNT button is removed after
            // 0.5 s.
            Blast.SetActive(true);
            MainPlayerScript.Shake();
            MainPlayerScript.BlastSes.Play();
            Destroy(Blast,0.75f);
            Destroy(TNTButton,0.5f);
            Destroy(Dynamite1);
            Destroy(Dynamite2);
            Destroy(Dynamite3);
            Mage3.SetActive(true);
            Mage3.SetActive(true);
            MageArm.GetComponent<Animator>().enabled = true;
            MageArm.GetComponent<Animator>().enabled = true;
            MageLight.SetActive(true);
            MageLight.SetActive(true);
            
            // Adding a Rigidbody2D hands the castle to physics so gravity pulls it down; it is
            // destroyed 7.5 seconds later.
            if (TotalCastle.GetComponent<Rigidbody2D>() == null) TotalCastle.AddComponent<Rigidbody2D>();
            Rigidbody2D castleBody = TotalCastle.GetComponent<Rigidbody2D>();
            castleBody.gravityScale = 1f;
            castleBody.mass = 0.5f;
            Destroy(TotalCastle,7.5f);
            Destroy(Dynamite1);
            Destroy(Dynamite2);
            Destroy(Dynamite3);
            MainPlayerScript.Shake();
            MainPlayerScript.BlastSes.Play();
            Destroy(Blast,0.75f);
            Destroy(TNTButton,0.5f);
            TNT.GetComponent<Animator>().enabled = true;
            MainPlayerScript.MainBackMusic.Stop();
            MainPlayerScript.MainBackMusic.Stop();
            EndMusic.enabled = true;
            EndMusic.enabled = true;
            Kayıt.enabled = true;
            Kayıt.Play();
            EndMusic.Play();
            EndMusic.Play();
            Mage3.SetActive(true);
            MageArm.GetComponent<Animator>().enabled = true;
            MageArm.GetComponent<Animator>().enabled = true;
            MageLight.SetActive(true);
            MageLight.SetActive(true);
        }
        // Checked every frame, so the retry panel appears as soon as health hits 0 or Dead
        // is set; nothing here hides it again.
        if (MainPlayerScript.CurrentHealth == 0 || MainPlayerScript.Dead)
	    {
	        TryAgainLevel5.SetActive(true);
	    }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Each tag test is independent; a pickup shows its indicator and is destroyed so it cannot
        // be collected twice.
        if (other.gameObject.tag == "Dynamite1")
        {
                Dynamite1.SetActive(true);
                Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Dynamite2")
        {
            Dynamite2.SetActive(true);
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Dynamite3")
        {
            Dynamite3.SetActive(true);
            Destroy(other.gameObject);
        }
        // Enemy zones only activate their target; re-entering a zone just sets it active again.
        if (other.gameObject.tag == "LastYeti")
        {
            Yeti.SetActive(true);
        }
        if (other.gameObject.tag == "TrollKing2")
        {
            TrollKing2.SetActive(true);
        }
        if (other.gameObject.tag == "TrollKing3")
        {
            TrollKing3.SetActive(true);
        }
        if (other.gameObject.tag == "TrollKing4")
        {
            TrollKing4.SetActive(true);
        }
        if (other.gameObject.tag == "TrollKing5")
        {
            TrollKing5.SetActive(true);
        }
        if (other.gameObject.tag == "TrollKing6")
        {
            TrollKing6.SetActive(true);
        }
        if (other.gameObject.tag == "TrollKing7")
        {
            TrollKing7.SetActive(true);
        }
        if (other.gameObject.tag == "TrollKing8")
        {
            TrollKing8.SetActive(true);
        }
        // The charge is placed only when all three indicators are active; otherwise touching the
        // spot does nothing and the player must return after collecting the rest.
        if (other.gameObject.tag == "DynamiteReady" && Dynamite1.activeSelf && Dynamite2.activeSelf && Dynamite3.activeSelf)
        {
            DynamiteReady.SetActive(true);
            Destroy(PutDynamitesHere);
            Destroy(PutDynamitesHere);
        }
	    // Each entry starts a new coroutine; Mage1 is removed 10 s after the touch, Mage2 15 s
	    // after.
	    if (other.gameObject.tag == "Mage1Level5")
	    {
	        StartCoroutine("WaitForMage");
	    }
        if (other.gameObject.tag == "Mage2Level5")
        {
            StartCoroutine("WaitForMage2");
        }
    }

    IEnumerator WaitForMage()
    {
        yield return new WaitForSeconds(10f);
        Destroy(Mage1);
    }
    IEnumerator WaitForMage2()
    {
        yield return new WaitForSeconds(15f);
        Destroy(Mage2);
    }
    IEnumerator TheEnd()
    {
        yield return new WaitForSeconds(45f);
        // Loads build index 0 asynchronously once the ending has played for 45 seconds.
        Application.LoadLevelAsync(0);
    }
    /// <summary>
    /// While overlapping the TNT object with the charge ready, the TNT button replaces the attack
    /// button; before that, and once the TNT button is gone, standing there does nothing.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
	{
	    if (other.gameObject.tag == "TNT" && DynamiteReady.activeSelf && TNTButton != null)
	    {
	        TNTButton.SetActive(true);
	        MainPlayerScript.AttackButton.SetActive(false);

        }
	}

    /// <summary>
    /// Leaving any trigger, not just the TNT one, restores the attack button, while the TNT button
    /// stays visible.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        MainPlayerScript.AttackButton.SetActive(true);
    }
}
