/*
 * Moves the player found at startup onto the current checkpoint's position when RespawnPlayer is
 * called.
 */
using UnityEngine;

public class RespawnManager : MonoBehaviour
{

    public GameObject currentCheckpoint;
    private PlayerMain player;


    void Start()
    {

    player = FindObjectOfType<PlayerMain>();

    }

    void Update()
    {

    }

    public void RespawnPlayer()
    {
        player.transform.position = currentCheckpoint.transform.position;
    }
}
