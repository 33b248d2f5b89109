using UnityEngine;

/// <summary>
/// Debug keys: Space saves the current state and P loads it.
/// </summary>
public class InputSL : MonoBehaviour
{
    public VariablesToSaveManager vtsm;
    // Update is called once per frame

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            SaveSystem.DataSave(vtsm);
            Debug.Log("SAS1");
        }

        if(Input.GetKeyDown(KeyCode.P))
        {
            // LoadGame returns null when no save file exists, and then there is nothing to load.
            SaveData data = SaveSystem.LoadGame();
            Debug.Log("SAS2");
            if(data != null)
            vtsm.OnGameLoad(data);
        }
    }
}
