using UnityEngine;

/// <summary>
/// Raises the level when the score reaches a threshold that doubles each time.
/// </summary>
public class PlayerLevelUpSystem : MonoBehaviour
{
    public static PlayerLevelUpSystem playerLevelUpSystem;

    private GM gameManager;

    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, so other scripts reading this in their own Start may find it null.
        playerLevelUpSystem = this;

    }

    // Update is called once per frame
    void Update()
    {

        //Checking if the player has reached x enemy infected
        if (GM.gm.score >= incrementer)
        {
            //increase level
            playerLevelUpSystem.level += 1;
            // Thresholds go 20, 40, 80, 160; a score that steps past one still counts.
            incrementer += incrementer;
        }
    }


    public int level;
    private int incrementer = 20;
}
