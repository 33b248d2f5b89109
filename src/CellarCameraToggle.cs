/*
 * Switches the camera to a fixed viewpoint while the Player is inside this trigger, and brings
 * back the third-person rig on exit. Start caches the camera's first child as that rig, this
 * object's first child as the fixed pose, and the camera's starting field of view so exit can
 * restore it.
 */
using UnityEngine;

public class CellarCameraToggle : MonoBehaviour
{
    public Camera cam;
    public float desiredCamFOV;
    private GameObject thirdPersonCamera;
    private Transform cameraAngle;
    private float camOriginalFOV;
    // Start is called before the first frame update
    void Start()
    {
        thirdPersonCamera = cam.transform.GetChild(0).gameObject;
        cameraAngle = transform.GetChild(0);
        camOriginalFOV = cam.fieldOfView;
    }

    private void OnTriggerEnter(Collider other){
        if (other.CompareTag("Player")){
            thirdPersonCamera.SetActive(false);
            cam.transform.position = cameraAngle.position;
            cam.transform.rotation = cameraAngle.rotation;
            cam.fieldOfView = desiredCamFOV;
            // Entry moves the trigger 0.8 units along x and exit moves it back by the same amount,
            // so the two events must pair up.
            transform.position = new Vector3(transform.position.x + 0.8f, transform.position.y, transform.position.z);
            

        }

    }

    private void OnTriggerExit(Collider other){
        if (other.CompareTag("Player")){
            thirdPersonCamera.SetActive(true);
            cam.fieldOfView = camOriginalFOV;
            transform.position = new Vector3(transform.position.x -0.8f, transform.position.y, transform.position.z);
        }

    }
}
