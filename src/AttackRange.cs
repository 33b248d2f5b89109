/*
 * Reports whether a Player-tagged collider is inside this trigger volume, so a melee attacker can
 * query whether its hit would land.
 */
using UnityEngine;

public class AttackRange : MonoBehaviour
{ 
    private bool playerHit;
    private void OnTriggerStay(Collider other){
        if (other.CompareTag("Player")){
            playerHit = true;
        }

    }
    private void OnTriggerExit(Collider other){
         if (other.CompareTag("Player")){
            playerHit = false;
        }
    }
    public bool getPlayerHit() {
        return playerHit;
    }
}
