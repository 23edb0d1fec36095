/*
 * Adds one point to GM.gm.score on each Damage call and on each entering trigger tagged Zbullet.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    // The current game manager
    private GM gameManager;

    void Start()
    {
        gameManager = GM.gm;
    }

    public void Damage()
    {
        GM.gm.score++;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Zbullet")
        {
            GM.gm.score++;
        }
    }
}
