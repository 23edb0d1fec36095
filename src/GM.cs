/*
 * Holds the score and elapsed time in an instance that other scripts reach through the static
 * GM.gm, set in Start. Time grows by one each second while the player's health is positive, and
 * any frame with health at zero or below loads scene index 2.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GM : MonoBehaviour
{
    // A reference to the current instance
    public static GM gm;

    // Score and Time values
    [Header("Game Values")]
    public int score = 0;
    [Header("Game Values")]
    public int time = 0;

    [SerializeField]
    private PlayerHealth playerHealth;

    // Use this for initialization
    void Start()
    {
        gm = this;

        StartCoroutine(AddTime());
    }
    private void Update()
    {
        if (playerHealth.health <= 0)
        {
            Application.LoadLevel(2);
        }
    }

    private IEnumerator AddTime()
    {
        while (playerHealth.health > 0)
        {
            yield return new WaitForSeconds(1);
            time += 1;
        }
    }


}
