/*
 * Runs the in-game pause menu. Update writes Time.timeScale from the paused flag every frame, so
 * the flag alone freezes or resumes play. Pause toggles the flag and shows its three buttons to
 * match, and Options and BackFromOptions swap the buttons with the options panel. The SFX slider
 * sets the volume of each AudioSource in sfxs, a list that InizializationOnSceneChange fills.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class PauseMenu : MonoBehaviour
{
    private bool paused = false;
    public Button resume;
    public Button options;
    public Button exit;
    public GameObject optionsMenu;
    public GameObject textHint;
    public List<GameObject> sfxs;

    void Update()
    {
        Time.timeScale = paused ? 0f : 1f;
    }

    public void Pause(){
        paused = !paused;
        
        resume.gameObject.SetActive(paused);
        options.gameObject.SetActive(paused);
        exit.gameObject.SetActive(paused);
        // Pause always hides the options panel, so unpausing from inside the options also closes
        // it.
        optionsMenu.SetActive(false);
        if(textHint.activeSelf){
            textHint.SetActive(false);
        }

    }
    
    public void Resume(){
        paused = false;
        resume.gameObject.SetActive(false);
        options.gameObject.SetActive(false);
        exit.gameObject.SetActive(false);

    }

    public void Options(){
        resume.gameObject.SetActive(false);
        options.gameObject.SetActive(false);
        exit.gameObject.SetActive(false);
        optionsMenu.SetActive(true);
    }

    public void BackFromOptions(){
        optionsMenu.SetActive(false);
        resume.gameObject.SetActive(true);
        options.gameObject.SetActive(true);
        exit.gameObject.SetActive(true);
    }

    public void Exit(){
        SceneTransition.fadeIn = true;
        SceneTransition.goToMainMenu = true;
    }
    
    public void OnSFXSliderValueChange(Slider s){
        foreach(GameObject sfx in sfxs){
            sfx.GetComponent<AudioSource>().volume = s.value;
        }
    }
}
