/*
 * Drives a civilian through three states with a NavMeshAgent and Animator: it walks toward a
 * patrol point, flees toward PanicPoint at higher speed while TerrorDetected is set, and stops
 * when dead. Each frame Update derives State from IsDead and TerrorDetected and then acts on it,
 * so writing State from outside lasts at most until the next Update. A once-a-second TimerX clears
 * TerrorDetected ten ticks after the panic starts. Zombie bullets and bites kill it, and a bite
 * also makes the biting zombie drop its target.
 */
using UnityEngine.AI;
using UnityEngine;

public class Civilian_Script : MonoBehaviour
{
    public Animator anim;
    public GameObject ZombieSwitch;
    public GameObject ThisCiv;
    public GameObject Player;
    public NavMeshAgent agent;
    public bool IsDead = false;
    public int State = 0;
    public GameObject PatrolPoint1;
    public GameObject PatrolPoint2;
    public GameObject PanicPoint;
    public int PatState;
    public float PatDist;
    public float PanicDist;
    public bool TerrorDetected = false;
    public int ChildTimer;
   


    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
       
       // Detached so the patrol points stay fixed in the world instead of moving with the
       // civilian.
       PatrolPoint1.transform.parent = null;
       PatrolPoint2.transform.parent = null;
       // TimerX runs at once and then every second for the life of this object.
       InvokeRepeating("TimerX", 0f, 1f);
       Player =  GameObject.FindGameObjectWithTag("Player");
       ThisCiv = gameObject;

    }



    // Update is called once per frame
    void Update()
    {



        #region States
        if (IsDead)
        {
            State = 2;
        }
        // A dead civilian matches neither branch here, so State stays 2 from above.
        if (TerrorDetected & !IsDead)
        {
            State = 1;
        }
        else  if (!TerrorDetected &  !IsDead)
        {
            State = 0;
        }

        

        #endregion


        #region State Activation


        if (State == 2)           //Dead State
        {
            anim.SetInteger("State", 69);
            agent.isStopped = true;

        }

        if (State == 0)         //Patrol State
        {
            if (PatState == 0)
            {
                agent.speed = 1;
                anim.SetInteger("State", 0);
                PatDist = Vector3.Distance(transform.position, PatrolPoint1.transform.position);
                agent.SetDestination(PatrolPoint1.transform.position);
                // Within 1 unit of the first patrol point PatState becomes 1, and this branch then
                // no longer sets a destination.
                if (PatDist <= 1)
                {
                    PatState = 1;
                }
            }
            
        }

        if (State == 1)         //Panic State
        {
            anim.SetInteger("State", 1);
            agent.speed = 3;
            PatDist = Vector3.Distance(transform.position, PatrolPoint2.transform.position);
            agent.SetDestination(PanicPoint.transform.position);
            

        }

        #endregion

        #region triggers
        #endregion
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Zbullet")
        {
            IsDead = true;
            GetComponent<ParticleSystem>().Play();
        }

        if (other.gameObject.tag == "ZBite")
        {
            IsDead = true;
            GetComponent<ParticleSystem>().Play();
            print("Bullet Detected");

            print("FOKIN COP DEAD");
           
            // The biting zombie has no target after this and goes back to its no-target state in
            // its next Update.
            other.GetComponentInParent<ZOMBOII_Script>().TargetObj = null;
            other.GetComponentInParent<ZOMBOII_Script>().TargetAquired = false;
           
        }
    }



    
    /// <summary>
    /// Runs once a second. At panic tick 0 PanicPoint is detached and becomes a fixed goal, and
    /// from tick 2 it is a child again and moves with the civilian. At tick 10 the panic ends and
    /// ChildTimer starts again, so the next panic runs the same sequence.
    /// </summary>
    public void TimerX()
    {
        if (TerrorDetected)
        {
            if (ChildTimer == 0)
            {
                PanicPoint.transform.parent = null;
            }
            if (ChildTimer == 2)
            {
                PanicPoint.transform.parent = ThisCiv.transform;
            }
            if (ChildTimer == 10)
            {
                TerrorDetected = false;
                PanicPoint.transform.parent = gameObject.transform;
                // Set to -1 so the increment below leaves it at 0 for the next panic.
                ChildTimer = -1;
            }

            ChildTimer++;
        }

 
    }

    public void AddScore()
    {
        // GM.gm is assigned in GM.Start, so this needs a GM in the scene.
        GM.gm.score++;
    }

    public void ZSwitch()
    {

        // The zombie is unparented so that it stands where the civilian stood and outlives it.
        Instantiate(ZombieSwitch, gameObject.transform).transform.parent = null;
        
        Destroy(gameObject);
    }

}
