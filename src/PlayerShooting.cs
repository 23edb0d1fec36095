using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires one bullet every 0.2 seconds while Fire1 is held.
/// </summary>
public class PlayerShooting : MonoBehaviour
{
    /// <summary>
    /// 0.25 only delays the first shot.
    /// </summary>
    float nextShotTime = 0.25f;//Time when the next shot is allowed
    float timeBetweenBullets = 0.2f;
    // Update is called once per frame
    void Update()
    {
        //Check if the player is pressing the shoot button and it's time to fire
        if (Input.GetButton("Fire1") && Time.time > nextShotTime)
        {
            //Next bullet
            nextShotTime = Time.time + timeBetweenBullets;

            //Spawn and instantiate a bullet
            Shoot();
        }
        // Each release starts its own coroutine, so quick clicks run several at once.
        if (Input.GetMouseButtonUp(0))
        {
            StartCoroutine(DisableEffects());
        }
    }

    //Create a game object each time I call this function
    private void Shoot()
    {
        Instantiate(bullet, transform.position, transform.rotation);
    }

    //Callable function to disable Effect after shooting
    IEnumerator DisableEffects()
    {
        // Effects switch off one by one, 0.5 seconds apart, so the last goes off 0.5 × length
        // seconds after release.
        for (int i = 0; i < effect.Length; i++)
        {
            yield return new WaitForSeconds(0.5f);
            effect[i].SetActive(false);
        }
    }

    private void CheckLevel()
    {

        //Get level from class playerLevelUpSystem
        level = PlayerLevelUpSystem.playerLevelUpSystem.level;


        // Every branch sets effectNumber to 1, so the level does not change the result.
        if (level >= 1 && level < 5 && level < 10)
        {

            effectNumber = 1;
        }
        else if (level >= 5 && level < 10 && level > 1)
        {

            effectNumber = 1;
        }
        else if (level >= 10 && level > 5 && level > 1)
        {

            effectNumber = 1;
        }
    }

    [SerializeField]
    private GameObject bullet;
    private float effectsDisplayTime;

    private int level;
    private int effectNumber;
    [SerializeField]
    private GameObject[] effect;
}
