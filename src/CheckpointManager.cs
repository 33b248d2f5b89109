/*
 * Whenever anything enters this trigger, stores the build index after the active scene as the
 * static checkpoint (scene 2 stores 3), and plays the jingle and shows the text only on the first
 * entry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CheckpointManager : MonoBehaviour
{
    public static int checkpoint = 1;
    public AudioSource checkpointSFX;
    public GameObject checkpointText;
    private bool jinglePlayed;

    private void ActivateCheckpoint(){
        checkpoint = SceneManager.GetActiveScene().buildIndex + 1;
        if(!jinglePlayed){
            checkpointSFX.Play();
            checkpointText.SetActive(true);
            jinglePlayed = true;
        }
    }
    private void OnTriggerEnter(Collider other){
        ActivateCheckpoint();
    }
    private void ResetCheckpoint(){
        checkpoint = 1;
    }

}
