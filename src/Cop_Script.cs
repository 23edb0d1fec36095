/*
 * Runs a cop that walks toward the player's position until something is detected, then stops,
 * faces its target and sets TakeShots. Its detection child sets PlayerDetected and Zomboiii;
 * Update turns these and IsDead into State each frame and acts on it in the same frame. The player
 * takes precedence over a tracked zombie, and death overrides both. Two hits from a zombie bullet
 * or bite kill it.
 */
using UnityEngine.AI;
using UnityEngine;
using UnityEngine.UI;

public class Cop_Script : MonoBehaviour
{
    public Animator anim;
    public int Health = 2;

    public GameObject ZombieSwitch;
    public GameObject PlayerObj;
    public bool PlayerDetected = false;
    public bool IsDead = false;
    public int State = 0;
    public GameObject Zomboiii;
    public bool ZomboPresent = false;

    public GameObject BulletObj;
    public GameObject CurrBullet;
    public GameObject ShootPos;
    public bool TakeShots;
    public int ShotTimer;

    public NavMeshAgent agent;




    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        PlayerObj = GameObject.FindGameObjectWithTag("Player");
    }



    void Update()
    {

        // A destroyed zombie compares equal to null here, so the lock is released and the trigger
        // can take a new zombie.
        if (Zomboiii == null)
        {
            ZomboPresent = false;
        }

        #region States


        // When dead, every branch below needs !IsDead, so State stays 4.
        if (IsDead)
        {
            State = 4;
        }
        if (PlayerDetected &  !IsDead)
        {
            State = 3;
        }
        else if (Zomboiii == null &  !PlayerDetected & !IsDead)
        {
            State = 0;
            ZomboPresent = false;
        }
        else if (Zomboiii != null  &  !IsDead)
        {
            State = 1;
        }
        #endregion


        #region State Activation


        if (State == 0)         //Patrol State
        {
            anim.SetInteger("State", 0);
            agent.isStopped = false;
            // This state heads for the player's current position, refreshed every frame.
            agent.SetDestination(PlayerObj.transform.position);

            TakeShots = false;
        }

        if (State == 1)         //Aggravated Attack State
        {
            agent.isStopped = true;
            transform.LookAt(Zomboiii.transform);
            anim.SetInteger("State", 1);
            TakeShots = true;
            
        }

        if (State == 3)         //Aggravated Attack State
        {
            agent.isStopped = true;
            transform.LookAt(PlayerObj.transform);
            anim.SetInteger("State", 1);
            TakeShots = true;

        }

        if (State == 4)         //Dead State
        {
            TakeShots = false;
            anim.SetInteger("State", 69);
            agent.isStopped = true;

        }

        #endregion

        #region triggers
        #endregion
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Zbullet")
        {
            GetComponent<ParticleSystem>().Play();
            print("Bullet Detected");

            Health--;
            if (Health <= 0)
            {
                print("FOKIN COP DEAD");

                IsDead = true;
            }
        }

        if (other.gameObject.tag == "ZBite")
        {
            GetComponent<ParticleSystem>().Play();
            print("Bite Detected");

            Health--;
            if (Health <= 0)
            {
                print("FOKIN COP DEAD");
                // On a killing bite the zombie loses its target and RedoTrig restarts its
                // detection sphere at radius 1, so it can pick up nearby civilians again.
                other.GetComponentInParent<ZOMBOII_Script>().TargetObj = null;
                other.GetComponentInParent<ZOMBOII_Script>().TargetAquired = false;

                other.GetComponentInParent<ZOMBOII_Script>().RedoTrig();
                IsDead = true;

            }
        }
    }

    public void TimerX()
    {

        if (TakeShots)
        {
           

        }


    }

    public void AddScore()
    {
        GM.gm.score++;
    }

    public void ShootBullet()
    {

        if (PlayerDetected)
        {
            // Aims at the player first and at the tracked zombie only when no player is detected;
            // with neither, the last aim is kept.
            ShootPos.transform.LookAt(PlayerObj.transform);
        }
        else if(Zomboiii != null)
        {
            ShootPos.transform.LookAt(Zomboiii.transform);
        }

        CurrBullet = Instantiate(BulletObj, ShootPos.transform.position, ShootPos.transform.rotation);
        // Parented to this cop, so the bullet also moves with the cop's transform.
        CurrBullet.transform.parent = transform;
    }

    public void ZSwitch()
    {
        
        // Unparented before Destroy so the pre-placed zombie is not destroyed along with the cop.
        ZombieSwitch.SetActive(true);
        ZombieSwitch.transform.parent = null;
        Destroy(gameObject);
    }

}
