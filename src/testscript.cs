using UnityEngine;

public class testscript : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Anything but COP_Torso clears its cop's zombie target and removes this object. The hit
    /// object or one of its parents must carry a Cop_Script.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "COP_Torso")
        {
            other.gameObject.GetComponentInParent<Cop_Script>().Zomboiii = null;
            other.gameObject.GetComponentInParent<Cop_Script>().State = 0;
            Destroy(gameObject);
        }

    }
}
