/*
 * Drives a melee enemy. Within noticeDistance it paths toward the player with a NavMeshAgent, and
 * within attackDistance it winds up an attack. A single timer serves both phases: while canAttack
 * is true it counts a one-second wind-up, after which damage lands only if AttackRange reports the
 * player inside its trigger. After that it counts a two-second cooldown.
 */
using UnityEngine;
using UnityEngine.AI;

public class MeleeBehaviour : MonoBehaviour
{
    public GameObject player;
    public float attackDistance = 0.7f;
    public float noticeDistance;
    public AttackRange ar;
    private float attackTimer;
    private NavMeshAgent agent;
    private Transform target;
    private bool canAttack;
    // Start is called before the first frame update
    void Start()
    {
        agent = this.gameObject.GetComponent<NavMeshAgent>();
        target = player.transform;
        canAttack = true;

    }

    void FixedUpdate()
    {   

        if (Vector3.Distance(this.transform.position, target.position) < noticeDistance){
                agent.SetDestination(target.position);    
        }
        
        if(Vector3.Distance(this.transform.position, target.position) < attackDistance && canAttack && !GameOver.gameOver){
            
            Attack();
            
        }
        else if(canAttack){
            // Leaving range or reaching game over resets the wind-up, so the player must stay in
            // range for a full second to be hit.
            attackTimer = 0;
        }
        if(!canAttack){
            AttackAgain();
        }
    }

    private void Attack(){
        attackTimer += Time.deltaTime;
        if (attackTimer >= 1){
            if (ar.getPlayerHit()){
                player.GetComponent<PlayerValues>().TakeDmg(1);
            }
            canAttack = false;
            attackTimer = 0;
        }
    }
    private void AttackAgain(){
        attackTimer += Time.deltaTime;
        if (attackTimer >= 2){
            canAttack = true;
            attackTimer = 0;
        }
    }
}
