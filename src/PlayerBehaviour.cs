/*
 * Moves the player relative to the camera. Update reads the input axes, builds a velocity turned
 * by the camera's yaw and faces the body along it. FixedUpdate then applies that velocity to the
 * Rigidbody.
 */
using UnityEngine;

public class PlayerBehaviour : MonoBehaviour
{
    public float speed = 7.0f;
    public Camera cam;

    private Rigidbody r;

    private Vector3 inputVector;
    private float x;
    private float z;


    // Start is called before the first frame update
    void Start()
    {
        r = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        x = Input.GetAxis("Horizontal");
        z = Input.GetAxis("Vertical");

        float camY = cam.transform.eulerAngles.y;

        // Keeping r.velocity.y leaves vertical motion to physics, and the yaw rotation below never
        // changes it.
        inputVector = new Vector3(x * speed, r.velocity.y, z * speed);
        inputVector = Quaternion.Euler(0, camY, 0) * inputVector;

        transform.LookAt(transform.position + new Vector3(inputVector.x, 0, inputVector.z));

    }

    private void FixedUpdate() 
    {
        r.velocity = inputVector;
    }


}
