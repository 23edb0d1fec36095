using UnityEngine;

/// <summary>
/// A zombie body piece that falls loose once its zombie dies.
/// </summary>
public class ZombiePart_Script : MonoBehaviour
{
    public Rigidbody Rigi;
    public BoxCollider Mishi;
    public GameObject ZomboActual;

    // Start is called before the first frame update
    void Start()
    {
        Rigi = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // After death the piece is unparented and handed to physics with gravity, then removed
        // after 5 seconds.
        if (ZomboActual.GetComponent<ZOMBOII_Script>().IsDead)
        {
            Destroy(gameObject, 5);
            
            transform.parent = null;
            Rigi.isKinematic = false;
            Rigi.useGravity = true;
        }
    }
}
