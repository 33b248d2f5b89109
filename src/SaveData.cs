/*
 * Holds the values written to the save file. The player position is stored as a three-float array
 * in x, y, z order, which OnGameLoad reads back by index.
 */
using UnityEngine;

[System.Serializable]
public class SaveData
{
    public float health;
    public float sanity;
    public float oil;
    public float[] playerPos;

    public SaveData (VariablesToSaveManager vtsm) 
    {
        health = vtsm.health; 

        playerPos = new float[3];

        playerPos[0] = vtsm.playerPos.x;
        playerPos[1] = vtsm.playerPos.y;
        playerPos[2] = vtsm.playerPos.z;
        
    }
}
