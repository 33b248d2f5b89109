/*
 * Spawns the listed objects when E is pressed while the Player stands in this trigger. The trigger
 * callbacks show the interact hint and set playerIsNear. Update reads that flag and instantiates
 * every listed prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenChest : MonoBehaviour
{

    public GameObject textHint;
    private bool playerIsNear;
    public List<GameObject> objectsToSpawn; 
    private GameObject interactText;
    private GameObject instancedObject;
    // Start is called before the first frame update
    void Start()
    {
        // Cached once; the trigger callbacks toggle it together with textHint.
        interactText = textHint.transform.GetChild(0).GetChild(0).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && playerIsNear) {
            for (int i = 0;i < objectsToSpawn.Count; i++){
                // Every copy gets the same spot, the chest position raised by 0.5 on y, and the
                // chest's rotation.
                instancedObject = Instantiate(objectsToSpawn[i], transform.position + new Vector3(0,0.5f,0), transform.rotation);
                instancedObject.SetActive(true);  
            }
            textHint.SetActive(false);
            interactText.SetActive(false);
            
        }
    }

    private void OnTriggerStay(Collider other){
        if (other.CompareTag("Player")){
            textHint.SetActive(true);
            interactText.SetActive(true);
            playerIsNear = true;
        }
    }

    private void OnTriggerExit(Collider other){
        if (other.CompareTag("Player")){
                textHint.SetActive(false);
                interactText.SetActive(false);
                playerIsNear = false;
        }
    }
}
