using UnityEngine;

/// <summary>
/// Moves this object on start to the object named objectName; that object must exist in the scene
/// or Find returns null.
/// </summary>
public class PlayerSpawn : MonoBehaviour
{
    public string objectName;
    private Transform playerStartPosition;
   
    // Start is called before the first frame update
    void Start()
    {
        playerStartPosition = GameObject.Find(objectName).transform;
        transform.position = playerStartPosition.position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
