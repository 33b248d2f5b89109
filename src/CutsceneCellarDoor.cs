/*
 * Once the lantern object becomes active, turns this door to 90° yaw, plays its sound, and removes
 * this component so this happens only once.
 */
using UnityEngine;

public class CutsceneCellarDoor : MonoBehaviour
{
    public GameObject lantern;
    public AudioSource openCellarSFX;

    private void Update() {
        if(lantern.activeSelf){
            transform.eulerAngles = new Vector3(0, 90, 0);
            openCellarSFX.Play();
            Destroy(this);
        }
        
    }
}
