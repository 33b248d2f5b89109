/*
 * Any trigger entry turns on the player's lantern and oil bar, then destroys this pickup.
 */
using UnityEngine;

public class LanternPickUp : MonoBehaviour
{
    public GameObject playerLantern;
    public GameObject oilBar;

    private void OnTriggerEnter(Collider other) {
        playerLantern.SetActive(true);
        oilBar.SetActive(true);
        Destroy(this.gameObject);
    }
}
