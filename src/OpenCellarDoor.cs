/*
 * Opens this door by keypress. Each frame, while within one unit of the player, it shows the
 * interact hint. Pressing E hides the hint, turns the door to -90° yaw, plays its sound, and
 * removes this component.
 */
using UnityEngine;

public class OpenCellarDoor : MonoBehaviour
{
    private float dist; 
    public Transform player;
    public GameObject textHint;
    public AudioSource openCellarSFX;
    
    // Update is called once per frame
    void Update()
    {
        dist = Vector3.Distance(transform.position,player.position);
        if(dist <= 1f){
            textHint.SetActive(true);
            textHint.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            if (Input.GetKeyDown(KeyCode.E)){
            
                textHint.SetActive(false);
                textHint.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                transform.eulerAngles = new Vector3(0, -90, 0);
                openCellarSFX.Play();
                Destroy(this);
            }
        }
    }
}
