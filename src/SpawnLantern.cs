/*
 * Any collider that enters this trigger activates the referenced lantern.
 */
using UnityEngine;

public class SpawnLantern : MonoBehaviour
{
    public GameObject lantern;
    private void OnTriggerEnter(Collider other) {
        lantern.SetActive(true);
    }
}
