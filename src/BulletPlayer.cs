using UnityEngine;

/// <summary>
/// Player bullet that flies forward 10 units per second and self-destructs after 3 seconds.
/// </summary>
public class BulletPlayer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        //Destroy after 3 seconds
        Destroy(gameObject, 3);
    }

    // Update is called once per frame
    void Update()
    {
        //Moving forward
        transform.Translate(Vector3.forward * Time.deltaTime * 10);
    }
}
