/*
 * Fade controller that sends every transition through build index 4. When fadeIn is set, it keeps
 * this object alive across the load. It copies wasGameOver, goToMainMenu and useCheckpoint into
 * allBools in that order, for SceneLoading to read, and loads scene 4 in the same frame. The
 * fade-out image is disabled as soon as the active scene is not named LoadingScreen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneTransitionWithLoading : MonoBehaviour
{
    public Image transitionImage;
    public static bool fadeIn;
    public static bool goToMainMenu;
    public static bool wasGameOver;
    public static bool useCheckpoint;
    public List<bool> allBools;
    private bool fadeOut = true;

    private void Start(){
        Time.timeScale = 1;
    }
    // Update is called once per frame
    void Update()
    {


        
        if(fadeOut && transitionImage.color.a >=0){
            transitionImage.color = new Color(0f,0f,0f,transitionImage.color.a-Time.deltaTime);
        }
        
        if(SceneManager.GetActiveScene().name!="LoadingScreen" && fadeOut){
            
            transitionImage.gameObject.SetActive(false);
            fadeOut = false;
        }

        if(fadeIn){
            transitionImage.gameObject.SetActive(true);
            transitionImage.color = new Color(0f,0f,0f,transitionImage.color.a+(Time.unscaledDeltaTime/2));
        }
        
        if(fadeIn){

            DontDestroyOnLoad(this.gameObject);
            allBools.Clear();
            allBools.Add(wasGameOver);
            allBools.Add(goToMainMenu);
            allBools.Add(useCheckpoint);
            SceneManager.LoadScene(4);
            fadeIn = false;
        
        }
    }
}
