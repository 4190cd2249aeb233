using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases the player while enabled, damaging them once per second whenever this enemy's renderer is
/// on screen, then deactivates itself.
/// </summary>
public class AI : MonoBehaviour {
    [SeparatorAttribute("player object")]
    [SerializeField] GameObject player = null;

    [SeparatorAttribute("Components Attached To AI")]
    [SerializeField] NavMeshAgent agent = null;
    [SerializeField] Renderer _renderer = null;
    [SerializeField] Animator _animator = null;

    HDK_PlayerHealth player_health = null;
    /// <summary>
    /// 0 means stopped and 1 means walking; the checks against it keep each animator trigger from
    /// firing again every second.
    /// </summary>
    float currentState;

    [SerializeField] ParticleSystem spaunedParticles = null;
    [SerializeField] float timeToDeactive = 20f, damagePerSecond = 2f;

    // Start is called before the first frame update
    void Start()
    {
        player_health = player.GetComponent<HDK_PlayerHealth>();
    }

    void OnEnable()
    {
        // Restarts the chase each time the spawner reactivates this object; OnDisable stops it, so
        // only one loop runs at a time.
        StartCoroutine(FollowPlayer());
        spaunedParticles.Play(true);
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator FollowPlayer()
    {
        float timeCount = 0f;
        do{

            // Ends the loop if the player object is destroyed, which also deactivates this enemy.
            if(!player){
                break;
            }

            if (!HDK_PauseManager.GamePaused){
                //Update the Agent navigation destination
                agent.destination = player.transform.position;
                //Check to see if the agent is stopped near its destination
                if (agent.remainingDistance < agent.stoppingDistance)
                {
                    //If the state is not already inactive, set that state
                    if(currentState != 0)
                    {
                        currentState = 0;
                        transform.LookAt(player.transform);
                        _animator.SetTrigger("stop");

                        agent.isStopped = true;
                    }
                }
                //Otherwise it is not arriving the destination point set the active state
                else
                {
                    //If the active state is not already active, set it
                    if(currentState != 1)
                    {
                        _animator.SetTrigger("walk");
                        transform.LookAt(player.transform);
                        currentState = 1;

                        agent.isStopped = false;
                    }
                }

                // The loop ticks once per second, so damagePerSecond is applied as one hit per
                // tick.
                yield return new WaitForSeconds(1f);

                if(_renderer.isVisible){
                    if(player_health){
                        Debug.Log("InAI");
                        player_health.FallingDamage(damagePerSecond);
                    }
                }
                // timeCount counts only unpaused seconds, so pausing does not use up the active
                // time.
                timeCount += 1;
            }else{
                 // While paused, the stop trigger is set again on every tick and the state is
                 // forced to stopped, so walking restarts after unpause.
                 currentState = 0;
                 transform.LookAt(player.transform);
                 _animator.SetTrigger("stop");

                 agent.isStopped = true;

                 yield return new WaitForSeconds(1f);
            }
                
        }while(timeCount <= timeToDeactive || _renderer.isVisible);

        gameObject.SetActive(false);
    }
}
