/*
 * Holds the static game-over flag that enemies read, and shows the game-over UI while hiding the
 * pause button. Retry and Exit hand off to SceneTransition by setting its static flags and
 * starting its fade.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public static bool gameOver;
    public GameObject GameOverUI;
    public GameObject bPause;

    void Start(){
        gameOver = false;
    }
    public void GameOverTransiction(){
        gameOver = true;
        GameOverUI.SetActive(true);
        bPause.SetActive(false);


    }

    public void Retry(){
        SceneTransition.wasGameOver = true;
        SceneTransition.fadeIn = true;
    }

    public void GOExit(){
        SceneTransition.goToMainMenu = true;
        SceneTransition.fadeIn = true;
    }
}
