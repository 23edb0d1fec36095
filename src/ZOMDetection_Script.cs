/*
 * Grows this object's sphere trigger from Radio by 25 units a second until Radio passes 100, and
 * hands any civilian that enters it to ZomActual's ZOMBOII_Script as the new target, replacing the
 * old one.
 */
using UnityEngine;

public class ZOMDetection_Script : MonoBehaviour
{

    public GameObject ZomActual;

    public SphereCollider SphColl;
    public float Radio = 1;

    // Start is called before the first frame update
    void Start()
    {
        SphColl = GetComponent<SphereCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        // The last step can overshoot, so Radio ends a little above 100.
        if (Radio <= 100)
        {
            Radio += 1 * Time.deltaTime * 25;

        }
        SphColl.radius = Radio;
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Civilian")
        {
            print("CIVI DETEC STAY");
            ZomActual.GetComponent<ZOMBOII_Script>().TargetAquired = true;
            ZomActual.GetComponent<ZOMBOII_Script>().TargetObj = other.gameObject;
            ZomActual.GetComponent<ZOMBOII_Script>().State = 1;
        }
    }
}
