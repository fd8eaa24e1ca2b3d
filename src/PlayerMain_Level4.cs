/*
 * Runs this level's rules for the player against the PlayerMain component on a parent. Start hides
 * the enemy groups, effects, texts and try-again screen, and leaves the mage arm showing with its
 * animator off. Tagged triggers then reveal enemy groups, play the mage scene and pick up the
 * dynamite. Once the dynamite is held, a trigger sets off the blast that frees the Yeti. The
 * Level5Go trigger freezes the player and starts the Level5 coroutine, and FixedUpdate shows the
 * try-again screen whenever PlayerMain reports death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMain_Level4 : MonoBehaviour
{

    #region Unity Monobehaviour Functions
    PlayerMain MainPlayerScript;
    PlayerMain_Level2 PlayerMainLevel2;
    PlayerMain_Level3 PlayerMainLevel3;
    public GameObject BackImage;
    public GameObject MageArm;
    public GameObject MageLightEffect;
    public GameObject Rain;
    public GameObject Opal, Elixir;
    public GameObject Dynamite;
    /// <summary>
    /// Must hold at least 10 entries, since Start indexes 0 to 9. Several slots are switched on by
    /// more than one tag: 2 to 4 by OgreTrig2 to OgreTrig4 and by TNT, and 5 by OgreTrig5 and
    /// Troll1forLevel4.
    /// </summary>
    public GameObject[] GameObjects;
    public GameObject KeyChain;
    public GameObject Yeti;
    public GameObject BlastAnim;
    public GameObject Vortex;
    public GameObject TryAgainLevel4;
    public GameObject BirdsLevel4;
    public GameObject TextOne;
    public GameObject TextTwo;

    void Start()
    {
        Camera.main.orthographicSize = 8f;
        MainPlayerScript = GetComponentInParent<PlayerMain>();
        PlayerMainLevel2 = GetComponentInParent<PlayerMain_Level2>();
        PlayerMainLevel3 = GetComponentInParent<PlayerMain_Level3>();
        MageArm.SetActive(true);
        MageArm.GetComponent<Animator>().enabled = false;
        MageLightEffect.SetActive(false);
        Rain.SetActive(false);
        Dynamite.SetActive(false);
        GameObjects[0].SetActive(false);
        GameObjects[1].SetActive(false);
        GameObjects[2].SetActive(false);
        GameObjects[3].SetActive(false);
        GameObjects[4].SetActive(false);
        GameObjects[5].SetActive(false);
        GameObjects[6].SetActive(false);
        GameObjects[7].SetActive(false);
        GameObjects[8].SetActive(false);
        GameObjects[9].SetActive(false);
        Vortex.SetActive(false);
        KeyChain.SetActive(true);
        Yeti.SetActive(false);
        BlastAnim.SetActive(false);
        TextOne.SetActive(false);
        TextTwo.SetActive(false);
        TryAgainLevel4.SetActive(false);
        BirdsLevel4.SetActive(false);
    }
    private void FixedUpdate()
    {
        //Gameover Level4 statement
        if (MainPlayerScript.CurrentHealth <= 0 || MainPlayerScript.Dead == true)
        {
            // Reactivated on every physics step while the player stays dead.
            TryAgainLevel4.SetActive(true);

        }
    }



    #endregion

    #region NewStatements OC2
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "MAGE")
        {
            // Opal and Elixir vanish 0.5 s and 0.6 s later. The background loses its
            // ImageFollowsCamera component and gets a Rigidbody2D with gravity scale 5 and mass 3,
            // so it falls and is destroyed after 3 s.
            Destroy(Opal, 0.5f);
            Destroy(Elixir, 0.6f);
            Destroy(BackImage.GetComponent<ImageFollowsCamera>());
            MageArm.GetComponent<Animator>().enabled = true;
            MageLightEffect.SetActive(true);
            Rain.SetActive(true);
            Rigidbody2D backImageBody = BackImage.AddComponent<Rigidbody2D>();
            backImageBody.gravityScale = 5f;
            backImageBody.mass = 3f;
            Destroy(BackImage, 3f);
        }

        if (other.gameObject.tag == "Mine1")
        {
            GameObjects[0].SetActive(true);
        }

        if (other.gameObject.tag == "OgreTrig1")
        {
            GameObjects[1].SetActive(true);
        }

        if (other.gameObject.tag == "OgreTrig2")
        {
            GameObjects[2].SetActive(true);
        }

        if (other.gameObject.tag == "OgreTrig3")
        {
            GameObjects[3].SetActive(true);
        }

        if (other.gameObject.tag == "OgreTrig4")
        {
            GameObjects[4].SetActive(true);
        }

        if (other.gameObject.tag == "OgreTrig5")
        {
            GameObjects[5].SetActive(true);
        }

        if (other.gameObject.tag == "Dynamite")
        {
            // Showing the Dynamite object marks it as held; the OgresForYeti blast below needs it
            // active.
            Dynamite.SetActive(true);
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "OgresForYeti")
        {
            Vortex.SetActive(true);
        }

        if (other.gameObject.tag == "OgresForYeti" && Dynamite != null && Dynamite.activeSelf == true)
        {
   
            // Runs once: Dynamite is destroyed at the end, after which it compares to null and the
            // guard fails on later entries. The Vortex branch above still fires on each entry.
            Camera.main.orthographicSize = 12f;
            BlastAnim.SetActive(true);
            Destroy(BlastAnim, 0.75f);
            Destroy(KeyChain);
            Yeti.SetActive(true);
            Vortex.SetActive(true);
            Camera.main.orthographicSize = 12f;
            MainPlayerScript.BlastSes.Play();
            MainPlayerScript.Shake();
            Destroy(Dynamite);
            

        }

        if (other.gameObject.tag == "BirdsLevel4")
        {
            BirdsLevel4.SetActive(true);
        }
            ///Level4 Mini Boss Dynamite
            if (other.gameObject.tag == "TNT")
            {
                GameObjects[2].SetActive(true);
                GameObjects[3].SetActive(true);
                GameObjects[4].SetActive(true);
            }

            if (other.gameObject.tag == "Troll1forLevel4")
            {
                GameObjects[5].SetActive(true);
                GameObjects[6].SetActive(true);
            }

            //Texts
            if (other.gameObject.tag == "TextOne" && TextOne != null)
            {
                TextOne.SetActive(true);
                Destroy(TextOne, 10f);
            }

            if (other.gameObject.tag == "TextTwo")
            {
                // Unlike TextOne, TextTwo is never destroyed here and stays on screen.
                TextTwo.SetActive(true);
            }

        if(other.gameObject.tag == "Level5Go")
        {
            // Started by name, so the string must stay equal to the coroutine method's name.
            StartCoroutine("Level5");
            // Same freeze as the level 2 exit: no speed, no Rigidbody2D on this object, zoom 20,
            // GoldText showing 0 and the object tagged Level4Back scaled to 20. That object must
            // exist or the scaling line throws.
            MainPlayerScript.Hiz = 0f;
            MainPlayerScript.GetComponent<Animator>().SetTrigger("OkTrue");
            MainPlayerScript.GetComponent<Animator>().SetFloat("KarakterHizi", 0);
            MainPlayerScript.Hiz = 0;
            MainPlayerScript.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 0));
            Destroy(this.gameObject.GetComponent<Rigidbody2D>());
            Camera.main.orthographicSize = 20f;
            MainPlayerScript.GoldText.text = (MainPlayerScript.Skor - MainPlayerScript.Skor).ToString();
            MainPlayerScript.Hiz = 0;

            GameObject.FindGameObjectWithTag("Level4Back").transform.localScale = new Vector3 (20f,20f,20f);
        }
  
    }

    IEnumerator Level5()
    {
        // Waits 10 s of scaled time, then loads build index 10 synchronously through the legacy
        // Application.LoadLevel.
        yield return new WaitForSeconds(10f);
        Application.LoadLevel(10);
    }

    #endregion
}
