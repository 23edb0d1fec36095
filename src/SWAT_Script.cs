/*
 * Runs a SWAT unit that walks toward the player, and once the player is detected stops, faces them
 * and sets TakeShots. Unlike Cop_Script, Update acts on State first and only then recomputes it
 * from IsDead and PlayerDetected, so each change takes effect one frame later. Three hits from
 * zombie bullets or bites kill it.
 */
using UnityEngine.AI;
using UnityEngine;
using UnityEngine.UI;

public class SWAT_Script : MonoBehaviour
{

    public GameObject ZombieSwitch;
    public Animator anim;
    public int Health = 3;

    public GameObject PlayerObj;
    public bool PlayerDetected = false;
    public bool IsDead = false;
    public int State = 0;

    public NavMeshAgent agent;

    public GameObject BulletObj;
    public GameObject ShootPos;
    public bool TakeShots;
    public int ShotTimer;









    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        PlayerObj = GameObject.FindGameObjectWithTag("Player");
        

        agent.isStopped = false;
        // Gives the agent a first destination before the first Update runs.
        agent.SetDestination(PlayerObj.transform.position);
        TakeShots = false;
    }



    void Update()
    {
        // The destination is refreshed every frame toward the player's current position.
        if (State == 0)         //Patrol Atte
        {
            anim.SetInteger("State", 0);
            agent.isStopped = false;
            agent.SetDestination(PlayerObj.transform.position);
            TakeShots = false;
        }
        
        if (State == 1)         //Aggravated Attack State
        {
            anim.SetInteger("State", 1);
            agent.isStopped = true;
            transform.LookAt(PlayerObj.transform);
            TakeShots = true;
        }
        
        if(State == 2)          //Dead State
        {
            anim.SetInteger("State", 2);
            agent.isStopped = true;
            
        }

        // A dead unit fails both branches below, so State stays 2.
        if (IsDead)
        {
            State = 2;
        }
        if (PlayerDetected & !IsDead)
        {
            State = 1;
        }
        else if (!PlayerDetected & !IsDead)
        {
            State = 0;
        }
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
                print("FOKIN SWAT DEAD");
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
                // As in Cop_Script, a killing bite clears the zombie's target and restarts its
                // detection sphere through RedoTrig.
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
            // ShotTimer goes to 1 and straight back to 0, so each call while TakeShots is set
            // prints once.
            ShotTimer++;
            if (ShotTimer == 1)
            {
                print("Swat SHot Fired");
                ShotTimer = 0;
            }
           
            
        }

        
    }

    public void AddScore()
    {
        GM.gm.score++;
    }

    public void ShootBullet()
    {

        // Fires along ShootPos's current rotation without aiming it first, and the bullet is not
        // parented to the unit.
        Instantiate(BulletObj, ShootPos.transform.position, ShootPos.transform.rotation);

    }

    public void ZSwitch()
    {

        ZombieSwitch.SetActive(true);
        // Unparented first so the zombie object survives this unit's Destroy.
        ZombieSwitch.transform.parent = null;
        Destroy(gameObject);
    }
}
