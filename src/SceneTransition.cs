/*
 * Fades a full-screen black image and picks the next scene from static flags that other scripts
 * set. On scene start the image fades out and is then disabled. When fadeIn is set, the image
 * reappears, and at full opacity a scene is chosen by priority: next index, main menu, reload,
 * checkpoint, otherwise scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneTransition : MonoBehaviour
{
    public Image transitionImage;
    public static bool fadeIn;
    public static bool goToMainMenu;
    public static bool wasGameOver;
    public static bool useCheckpoint;
    private bool fadeOut = true;

    private void Start(){
        // Time.timeScale is global and survives scene loads, so a scene left while paused would
        // otherwise start frozen.
        Time.timeScale = 1;
    }
    // Update is called once per frame
    void Update()
    {
        
        if(fadeOut && transitionImage.color.a >=0){
            transitionImage.color = new Color(0f,0f,0f,transitionImage.color.a-Time.deltaTime);
        }
        
        if(transitionImage.color.a<=0 && fadeOut){
            
            transitionImage.gameObject.SetActive(false);
            fadeOut = false;
        }

        if(fadeIn){
            transitionImage.gameObject.SetActive(true);
            // The image gains half an alpha unit per unscaled second, so going from 0 to full
            // takes 2 real seconds, and the fade works even while paused.
            transitionImage.color = new Color(0f,0f,0f,transitionImage.color.a+(Time.unscaledDeltaTime/2));
        }
        
        if(transitionImage.color.a >=1 && fadeIn){
            fadeIn = false;
            
            // The next index loads only when it exists and no flag is set. On the last scene with
            // no flags set, control falls through to scene 0.
            if(SceneManager.sceneCountInBuildSettings > SceneManager.GetActiveScene().buildIndex+1 && !goToMainMenu && !wasGameOver && !useCheckpoint){
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            } else if(goToMainMenu){
                goToMainMenu = false;
                SceneManager.LoadScene(0);
            } else if(wasGameOver) {
                wasGameOver = false;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            } else if (useCheckpoint){
                useCheckpoint = false;
                SceneManager.LoadScene(CheckpointManager.checkpoint);
            } 
            else {
                SceneManager.LoadScene(0);
            }

             
            
        
        }
    }
}
