/*
 * Runs a zombie that wanders toward ForwardDir until it has a target, dashes at the target beyond
 * 4.5 units, and stops to melee within 4.5. Targets are written in from outside, by its detection
 * sphere and by the civilians and cops it kills, and Update derives State from them every frame
 * before acting on it. Two Bullet-tagged hits kill it, after which it detaches its children and
 * stays stopped.
 */
using UnityEngine.AI;
using UnityEngine;
using UnityEngine.UI;

public class ZOMBOII_Script : MonoBehaviour
{
    public Animator anim;
    public bool AgentStop;
    public GameObject TorsoChild;
    public Transform TheParr;
    public GameObject Melee;
    public int Health = 2;

    public NavMeshAgent agent;
    public GameObject TargetObj;
    public bool TargetAquired = false;
    public bool IsDead = false;
    public int State = 0;
    public GameObject ForwardDir;
    public float TargetDist = 100;

    private void Update()
    {
        AgentStop = agent.isStopped;
        if (TargetObj != null)
        {
            // With no target, TargetDist keeps its last value, which starts at 100.
            TargetDist = Vector3.Distance(transform.position, TargetObj.transform.position);
        }
        if (IsDead)
        {
            transform.DetachChildren();
            State = 3;
        }
        else if (TargetObj == null & !IsDead)
        {
            State = 0;
        }

        else if (TargetDist <= 1.5 & TargetAquired & !IsDead)
        {
            
        }
        else if (TargetObj != null & !IsDead)
        {
            
            // Reached only when the target is over 1.5 units away or not yet acquired; within 1.5
            // units of an acquired target the empty branch above leaves State as it was, so a
            // zombie already at 2 keeps meleeing. For example, 3 units gives State 2 and 6 units
            // gives State 1.
            TargetAquired = true;
            if (TargetDist <= 4.5 & TargetAquired)
            {
                transform.LookAt(TargetObj.transform.position);
                State = 2;
            }
            else
            {
                
                    State = 1;
                
            }

        }

        if (State == 0)         //Patrol Atte
        {
            anim.SetInteger("State", 0);
            agent.isStopped = false;
            agent.SetDestination(ForwardDir.transform.position);
            agent.speed = 1;
        }
        
        if (State == 1)         //Aggravated Dash Attack State
        {
            anim.SetInteger("State", 1);
            agent.isStopped = false;
            // The destination follows the target's current position every frame.
            agent.SetDestination(TargetObj.transform.position);
            agent.speed = 3.5f;
        }
        if (State == 2)         //Aggravated Melee Attack State
        {
            anim.SetInteger("State", 2);
            agent.isStopped = true;
            

           


        }
        if (State == 3)    // Dead State
        {
            anim.SetInteger("State", 3);
            agent.isStopped = true;
        }
    }


    public void OnTriggerEnter(Collider bullet)
    {
        if (bullet.gameObject.tag == "Bullet")
        {
            print("Bullet Detected");
            Health--;
            if (Health <= 0)
            {
                print("FOKIN Zombie DEAD");
                // A killing bullet with NewBullet_Script names the cop that fired it, and that cop
                // drops this zombie as its target. Any other bullet, or one whose cop is gone, kills
                // it all the same.
                NewBullet_Script shot = bullet.GetComponent<NewBullet_Script>();
                TheParr = shot ? shot.TheParent : null;
                if (TheParr)
                {
                    TheParr.gameObject.GetComponent<Cop_Script>().Zomboiii = null;
                    TheParr.gameObject.GetComponent<Cop_Script>().State = 0;
                }

                IsDead = true;

            }
        }
    }




    public void MeleeStart()
    {
        // Melee is shown between MeleeStart and MeleeStop and hidden otherwise.
        Melee.SetActive(true);
    }



    public void MeleeStop()
    {
        Melee.SetActive(false);
    }

    public void RedoTrig()
    {
        // Restarting the detection radius at 1 makes the sphere grow again and re-enter the
        // targets around the zombie.
        TorsoChild.GetComponent<ZOMDetection_Script>().Radio = 1;
    }
}
