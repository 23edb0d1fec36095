using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the player level and fires timed abilities on Q (level 7), E (level 12) and F (level 20).
/// </summary>
public class PlayerAbilites : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        //Start courtine: checking player level
        StartCoroutine(CheckLevel());
    }

    // Update is called once per frame and checks for button pressed
    void Update()
    {
        //Checking for input key Q
        if (Input.GetKeyDown(KeyCode.Q) && level >= 7 && QcooldownTimer <= 0)
        {
            Instantiate(trap, spwanLoaction.position, Quaternion.identity);
            QcooldownTimer = Qcooldown;
        }
        if (Input.GetKeyDown(KeyCode.E) && level >= 12 && EcooldownTimer <= 0)
        {
            Instantiate(grande, spwanLoaction.position, Quaternion.identity);
            EcooldownTimer = Ecooldown;

        }
        if (Input.GetKeyDown(KeyCode.F) && level >= 20 && FcooldownTimer <= 0)
        {
            // F sets regen to 100 health per frame until FupTime runs out, then it drops back to
            // 1.
            GetComponent<PlayerHealth>().regen = 100;
            FcooldownTimer = Fcooldown;
            // FupTime counts down in ResetUlt, not in Update, so the 30 only drains while that
            // coroutine runs.
            FupTime = 30;
            usedF = true;
            StartCoroutine(ResetUlt());
        }

        // Timers stop near zero, slightly negative, so the "<= 0" checks above pass again.
        if (QcooldownTimer >= 0)
        {
            QcooldownTimer -= Time.deltaTime;
        }
        if (EcooldownTimer >= 0)
        {
            EcooldownTimer -= Time.deltaTime;
        }
        if (FcooldownTimer >= 0)
        {
            FcooldownTimer -= Time.deltaTime;
        }

        // FupTime starts at its serialized value, so regen stays unchanged until it goes below
        // zero.
        if (FupTime < 0)
        {
            GetComponent<PlayerHealth>().regen = 1;
        }
    }

    //Courtine: checking the player level every 0.2 seconds
    IEnumerator CheckLevel()
    {
        // Runs for the object's lifetime, so level lags the real level by up to 0.2 seconds.
        while (true)
        {
            //Every 0.2 seconds 
            yield return new WaitForSeconds(0.2f);

            //Looking for the level in the class playerLevelUpSystem
            level = PlayerLevelUpSystem.playerLevelUpSystem.level;
        }
    }

    //Courtine: to reset the ultimate after ending
    IEnumerator ResetUlt()
    {
        while (usedF && FupTime > 0)
        {
            yield return new WaitForSeconds(0.1f);
            FupTime -= 0.1f;
        }
    }

    //Int level: player level (to instantiate spell)
    private int level;

    //Prefabs Instantiate
    [SerializeField]
    private GameObject trap;

    [SerializeField]
    private GameObject grande;

    //Transform of instantiate object
    [SerializeField]
    private Transform spwanLoaction;

    [SerializeField]
    private float Qcooldown;
    [SerializeField]
    private float QcooldownTimer;

    [SerializeField]
    private float Ecooldown;
    [SerializeField]
    private float EcooldownTimer;

    [SerializeField]
    private float Fcooldown;
    [SerializeField]
    private float FcooldownTimer;
    [SerializeField]
    private float FupTime;

    //Checking if spells are in cooldown
    bool usedQ;
    bool usedE;
    bool usedF;
}
