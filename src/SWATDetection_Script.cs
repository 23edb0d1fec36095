using UnityEngine;

/// <summary>
/// Range trigger. PlayerDetected is true from the player entering until it leaves, and that
/// switches the SWAT to shooting.
/// </summary>
public class SWATDetection_Script : MonoBehaviour
{
    public GameObject SWATActual;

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
        if(other.gameObject.tag == "Player")
        {
            SWATActual.GetComponent<SWAT_Script>().PlayerDetected = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            SWATActual.GetComponent<SWAT_Script>().PlayerDetected = false;
        }
    }
}
