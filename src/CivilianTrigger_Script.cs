/*
 * Detection trigger for a civilian: a zombie entering it plays this object's particles and sets
 * TerrorDetected on the parent Civilian_Script, and the player does the same only at level 5 or
 * above.
 */
using UnityEngine;

public class CivilianTrigger_Script : MonoBehaviour
{
    public GameObject CivActual;
    public GameObject PlayerObj;

    // Start is called before the first frame update
    void Start()
    {
        PlayerObj = GameObject.FindGameObjectWithTag("Player");
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Zombie")
        {
            GetComponent<ParticleSystem>().Play();
            print("Zombie Detected");
            GetComponentInParent<Civilian_Script>().TerrorDetected = true;
            GetComponentInParent<Civilian_Script>().State = 1;
        }
        if(other.gameObject.tag == "Player")
        {
            if (PlayerLevelUpSystem.playerLevelUpSystem.level >= 5)
            {
                // Civilian_Script.Update derives State from TerrorDetected every frame, so the
                // flag is what keeps the panic going.
                GetComponentInParent<Civilian_Script>().TerrorDetected = true;
                GetComponentInParent<Civilian_Script>().State = 1;
            }
        }
    }


}
