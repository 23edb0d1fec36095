/*
 * Detection collider for a cop that reports to the Cop_Script on CopActual: the first zombie to
 * enter becomes its target and later zombies are ignored until that one leaves or is cleared,
 * while the player entering or leaving sets or clears PlayerDetected.
 */
using UnityEngine;

public class CopTrigger_Script : MonoBehaviour
{
    public GameObject CopActual;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Zombie")
        {
            // ZomboPresent locks the target; Cop_Script.Update clears it once the tracked zombie
            // object is destroyed, which lets the next zombie in be taken.
            if (CopActual.GetComponent<Cop_Script>().ZomboPresent == false)
            {
                print("Zombie Detected");
                CopActual.GetComponent<Cop_Script>().Zomboiii = other.gameObject;
                CopActual.GetComponent<Cop_Script>().ZomboPresent = true;
            }
        }

        if(other.gameObject.tag == "Player")
        {
            CopActual.GetComponent<Cop_Script>().PlayerDetected = true;
        }
    }

    /// <summary>
    /// Only the tracked zombie leaving clears the target.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            CopActual.GetComponent<Cop_Script>().PlayerDetected = false;
        }

        if (other.gameObject.tag == "Zombie")
        {
            if(CopActual.GetComponent<Cop_Script>().Zomboiii == other.gameObject)
            {
                print("Zombie Dead");
                CopActual.GetComponent<Cop_Script>().Zomboiii = null;
                CopActual.GetComponent<Cop_Script>().ZomboPresent = false;
            }
        }


    }
}
