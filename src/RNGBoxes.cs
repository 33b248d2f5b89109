/*
 * Runs a three-chest guessing game. When a collider leaves this trigger, the chests' collectables
 * are re-enabled and their spawn lists emptied. One chest picked at random then gets the scroll,
 * and the other two get this object's first child as the wrong-choice object. RNGWrongChoice also
 * calls ClearBoxes and DeactivateCollectable to reset the round.
 */
using UnityEngine;

public class RNGBoxes : MonoBehaviour
{

    public GameObject leftBox;
    public GameObject centerBox;
    public GameObject rightBox;
    public GameObject scroll;
    private int r;
    private GameObject wrongChoice;

    // Start is called before the first frame update
    void Start()
    {
        // The first child of this object serves as the wrong-choice object, so child order in the
        // hierarchy decides which object that is.
        wrongChoice = transform.GetChild(0).gameObject;
    }


    private void OnTriggerExit(Collider other)
    {
        // Clearing before adding leaves each list with exactly one entry per round. Without it,
        // repeated exits would stack scrolls and wrong choices.
        ActivateCollectable();
        ClearBoxes();
        // Integer Random.Range excludes the upper bound, so r is 0, 1 or 2, one value for each
        // case below.
        r = Random.Range(0, 3);

        switch(r)
        {
            case 0:
                leftBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Add(scroll);
                Debug.Log("Left");
                centerBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Add(wrongChoice);
                rightBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Add(wrongChoice);
                break;
            case 1:
                centerBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Add(scroll);
                Debug.Log("Center");
                leftBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Add(wrongChoice);
                rightBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Add(wrongChoice);
                break;
            case 2:
                rightBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Add(scroll);
                Debug.Log("Right");
                leftBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Add(wrongChoice);
                centerBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Add(wrongChoice);
                break;
        }

    }

    public void ClearBoxes()
    {
        if (leftBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Count > 0) 
        { leftBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Clear(); }

        if (centerBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Count > 0)
        { centerBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Clear(); }

        if (rightBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Count > 0)
        { rightBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Clear(); }

        centerBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Clear();
        rightBox.GetComponentInChildren<OpenChest>().objectsToSpawn.Clear();

    }

    public void ActivateCollectable()
    {
        // Each chest's first child is treated as its collectable and is shown again for the new
        // round.
        leftBox.transform.GetChild(0).gameObject.SetActive(true);
        centerBox.transform.GetChild(0).gameObject.SetActive(true);
        rightBox.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void DeactivateCollectable()
    {
        leftBox.transform.GetChild(0).gameObject.SetActive(false);
        centerBox.transform.GetChild(0).gameObject.SetActive(false);
        rightBox.transform.GetChild(0).gameObject.SetActive(false);
    }
}
