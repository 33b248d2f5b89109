/*
 * Carries volume settings and player stats across scene loads through static fields. OnDestroy
 * saves both slider values and, when a player is referenced, its health, sanity and oil; the next
 * scene's Start writes them back. Start also rebuilds the PauseMenu's list of SFX-tagged objects
 * and darkens the transition image for the fade-out. It then finds the background music and hands
 * it the options music slider through SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class InizializationOnSceneChange : MonoBehaviour
{
    public Slider musicSlider;
    public Slider sfxSlider;
    public Image transitionImage;

    /// <summary>
    /// Defaults for the first scene, used before any OnDestroy has stored values.
    /// </summary>
    private static float mostRecentMusicSliderValue = 0.3f;
    private static float mostRecentSfxSliderValue = 0.7f;

    private static float playerRemainingHealth = 10;
    private static float playerRemainingSanity = 7;
    private static float playerRemainingOil = 5;

    private GameObject g;
    public PlayerValues player;
    private ChangeVolumeBasedOnSliderValue c;
    private PauseMenu pm;

    // Start is called before the first frame update
    void Start()
    {
        

        // Stats are restored only when a Player-tagged object exists in the scene.
        if(GameObject.FindGameObjectWithTag("Player") != null){
            player.setHealth(playerRemainingHealth);
            player.setSanity(playerRemainingSanity);
            player.setOil(playerRemainingOil);
        }
        
        
        pm = GetComponent<PauseMenu>();

        musicSlider.value = mostRecentMusicSliderValue;
        
        sfxSlider.value = mostRecentSfxSliderValue;

        pm.OnSFXSliderValueChange(sfxSlider);

        transitionImage.color = new Color(0f, 0f, 0f, 0.9f);
       
        // Each SFX object found gets a slot of its own, so the slider reaches every one.
        pm.sfxs.Clear();
        foreach(GameObject sfx in GameObject.FindGameObjectsWithTag("SFX")){
            pm.sfxs.Add(sfx);
            
            for(int i = 0; i< pm.sfxs.Count; i++){
                Debug.Log("SAS"+ pm.sfxs[i]);
            }
        }
        c = GameObject.Find("BGMusic").GetComponent<ChangeVolumeBasedOnSliderValue>();

        // With two or more BG-tagged objects, the found BGMusic is removed with DestroyImmediate
        // rather than Destroy, so that the second Find no longer returns it and picks up the other
        // one.
        if (GameObject.FindGameObjectsWithTag("BG").Length > 1){
            DestroyImmediate(c.gameObject);
            c = GameObject.Find("BGMusic").GetComponent<ChangeVolumeBasedOnSliderValue>();
        }
        
        g = GetChildWithName(GameObject.Find("Canvas"), "OptionsUI");
        g = GetChildWithName(g, "MusicText");
        g = GetChildWithName(g, "MusicSlider");
       

        c.SendMessage("SetSlider", g.gameObject);
       
    }
    private void OnDestroy()
    {   
        mostRecentMusicSliderValue = musicSlider.value;
        mostRecentSfxSliderValue = sfxSlider.value;
        if(player != null){
            playerRemainingHealth = player.getHealth();
             playerRemainingSanity = player.getSanity();
             playerRemainingOil = player.getOil();
        }
        
    }

    /// <summary>
    /// Looks up a direct child by name through Transform.Find, and returns null when no such child
    /// exists.
    /// </summary>
    private GameObject GetChildWithName(GameObject obj, string name){
        Transform trans = obj.transform.Find(name);
        if(trans != null){
            return trans.gameObject;
        }
        else{
            return null;
        }
    }
}
