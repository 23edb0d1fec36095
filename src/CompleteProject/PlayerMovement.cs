using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// Moves the player with the axis keys on the physics step and turns it toward the mouse point
    /// on the floor.
    /// </summary>
    public class PlayerMovement : MonoBehaviour
    {
        Animator Playeranim;

        Vector3 movement;
        Rigidbody playerRigidbody;
        int floorMask;

        //Speed player
        public float speed = 6f;
        float camRayLength = 100f;


        void Awake() //used to set variable values
        {
            // Only colliders on the "Floor" layer are hit by the mouse ray in Turning.
            floorMask = LayerMask.GetMask("Floor");

            //Searching animator component
            Playeranim = GetComponent<Animator>();
            playerRigidbody = GetComponent<Rigidbody>();
        }

        // Update is called once per frame
        void FixedUpdate()
        {
            //Returns horizontal axis key (A/D, Right/Left Arrow)
            float h = Input.GetAxisRaw("Horizontal");

            //Returns vertical axis key (W/S, Up/Down Arrow)
            float v = Input.GetAxisRaw("Vertical");


            Move(h, v);

            //Walkin animation
            Playeranim.SetFloat("Walking", Mathf.Abs(v));
            // This overwrites the vertical value just set, so "Walking" only follows horizontal
            // input.
            Playeranim.SetFloat("Walking", Mathf.Abs(h));

            //Rotate player by mouse cursor
            Turning();

            //Player shooting rifle 
            if (Input.GetMouseButton(0))
            {
                // The held state, not the one-frame down and up events, so no physics step misses it.
                Playeranim.SetBool("Fire", true);
            }
            else
            {
                Playeranim.SetBool("Fire", false);
            }
        }

        /// <summary>
        /// Axes are negated so that pressing forward moves along -z, matching this scene's camera
        /// facing.
        /// </summary>
        void Move(float h, float v)
        {
            // Set the movement vector based on the axis input.
            movement.Set(-h, 0f, -v);

            // The 0.1 dead zone keeps tiny axis values from starting the move animation.
            if ((Mathf.Abs(h) > 0.1f || Mathf.Abs(v) > 0.1f))
            {
                //Activate trigger Animator
                Playeranim.SetBool("Move", true);
            }
            else
            {
                Playeranim.SetBool("Move", false);
            }

            // Normalise the movement vector and set speed of player
            movement = movement.normalized * speed * Time.deltaTime;

            // Move the player around the scene.
            playerRigidbody.MovePosition(transform.position + movement);
        }


        /// <summary>
        /// Without a floor hit within 100 units, the player keeps its last rotation.
        /// </summary>
        void Turning()
        {
            //Create a ray from the mouse cursor on screen in the direction of the camera.
            Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit floorHit;

            //Cast ray and save into variable
            if (Physics.Raycast(camRay, out floorHit, camRayLength, floorMask))
            {
                // Create a vector from the player to the point on the floor the raycast from the mouse hit.
                Vector3 playerToMouse = floorHit.point - transform.position;

                // Ensure the vector is entirely along the floor plane.
                playerToMouse.y = 0f;

                // Create a quaternion (rotation) based on looking down the vector from the player to the mouse.
                Quaternion newRotation = Quaternion.LookRotation(playerToMouse);

                // Set the player's rotation to this new rotation.
                playerRigidbody.MoveRotation(newRotation);
            }
        }
    }
}
