/*
 * Copies the player's position every frame so that a save captures it. On load, it moves the
 * player to the saved position with rotation reset, and takes health, sanity and oil from the
 * player's PlayerValues.
 */
using UnityEngine;

public class VariablesToSaveManager : MonoBehaviour
{
    public float health;
    public float sanity;
    public float oil;
    public int scrolls;

    public Vector3 playerPos;
    public Transform player;
    // Update is called once per frame
    void Update()
    {
        playerPos = player.position;
    }

    public void OnGameLoad(SaveData sd)
    {
        health = player.gameObject.GetComponent<PlayerValues>().getHealth();
        sanity = player.gameObject.GetComponent<PlayerValues>().getSanity();
        oil = player.gameObject.GetComponent<PlayerValues>().getOil();

        playerPos.x = sd.playerPos[0];
        playerPos.y = sd.playerPos[1];
        playerPos.z = sd.playerPos[2];

        player.position = playerPos;
        player.rotation = Quaternion.identity;  
    }
}
