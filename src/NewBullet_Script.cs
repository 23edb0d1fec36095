using UnityEngine;

/// <summary>
/// Enemy bullet that flies forward 10 units per second and self-destructs after 5 seconds,
/// remembering the enemy that spawned it.
/// </summary>
public class NewBullet_Script : MonoBehaviour
{

    //Start: when object is instantiate
    void Start()
    {
        //Destroy after 5 seconds
        Destroy(gameObject, 5);

        //Store the enemy that fired the bullet
        TheParent = transform.parent;

        //Detach bullet from enemy
        gameObject.transform.parent = null;

    }

    //Called once per frame
    void Update()
    {
        //Moving forward
        transform.Translate(Vector3.forward * Time.deltaTime * 10);

    }

    //transform; parent
    public Transform TheParent;
}
