/*
 * Drives the main menu. Its handlers either start a new run or continue from a checkpoint by
 * setting static flags on SceneTransition, swap the buttons for the options panel and back, or
 * quit. Continue is enabled only once a checkpoint past the first has been reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuButtons : MonoBehaviour
{
    public Button start;
    public Button options;
    public Button exit;
    public Button bContinue;
    public GameObject optionsMenu;

    public CheckpointManager cm;
    public static bool showStar;

    private void Start()
    {
        Cursor.lockState = CursorLockMode.None;

        // The checkpoint counter is static, so its value survives scene loads within the same
        // session.
        if(CheckpointManager.checkpoint > 1)
        {
            bContinue.interactable = true;
        }
        else
        {
            bContinue.interactable = false;
        }
    }
    public void GameStart() {

        cm.SendMessage("ResetCheckpoint");

        SceneTransition.fadeIn = true;
    }

    public void Continue()
    {
        SceneTransition.useCheckpoint = true;
        SceneTransition.fadeIn = true;
    }


    public void Options() {

        start.gameObject.SetActive(false);
        options.gameObject.SetActive(false);
        exit.gameObject.SetActive(false);
        bContinue.gameObject.SetActive(false);

        optionsMenu.SetActive(true);
    }
    public void BackFromOptions() {
        optionsMenu.SetActive(false);
        start.gameObject.SetActive(true);
        options.gameObject.SetActive(true);
        bContinue.gameObject.SetActive(true);
        exit.gameObject.SetActive(true);
    }

    public void Exit() {
        Application.Quit();
    }
}
