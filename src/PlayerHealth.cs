using UnityEngine;


/// <summary>
/// Player health, raised by regen each frame from level 5 and lowered 20 per enemy bullet.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public static PlayerHealth playerHealth;

    // Update is called once per frame
    void Update()
    {
        // Health can pass 100 by up to one regen step, since the check is before the add.
        if (PlayerLevelUpSystem.playerLevelUpSystem.level >= 5 && health <= 100)
        {
            health += regen;
        }
    }

    //Detect colliosion with enemy weapon
    private void OnTriggerEnter(Collider other)
    {
        // Only objects tagged "Bullet" hurt the player, and they are destroyed on hit.
        if (other.tag == "Bullet")
        {
            health -= 20;
            Destroy(other.gameObject);
        }
    }

    public int health;
    public int regen;
}
