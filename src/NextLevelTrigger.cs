/*
 * Any trigger entry shows the checkpoint text, plays its first child's sound, and starts
 * SceneTransition's fade to the next level.
 */
using UnityEngine;

public class NextLevelTrigger : MonoBehaviour
{
    public GameObject checkpointText;
    private void OnTriggerEnter(Collider other)
    {   

        checkpointText.SetActive(true);
        checkpointText.transform.GetChild(0).GetComponent<AudioSource>().Play();
        SceneTransition.fadeIn = true;
    }
}
