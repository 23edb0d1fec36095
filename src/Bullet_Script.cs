using UnityEngine;

public class Bullet_Script : MonoBehaviour
{
    public float B_Speed = 1;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along its own forward axis at B_Speed units per second, whatever the frame rate.
        transform.Translate(Vector3.forward * Time.deltaTime * B_Speed);

        
    }

   

}
