using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows level, time, score and health, refreshed every 0.1 seconds.
/// </summary>
public class GameUI : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {


        //Instantiate initial value in text
        uiText[0].text = "Level: " + pU.level;

        //Instantiate initial value in text
        uiText[1].text = "Time: " + gm.time;

        //Instantiate initial value in text
        uiText[2].text = "Infected: " + gm.score;
        StartCoroutine(UpdateText());
    }

    IEnumerator UpdateText()
    {
        while (true)
        {
            //Update every 0.1 seconds
            yield return new WaitForSeconds(0.1f);
            // uiText needs at least three entries in the order level, time, score.
            uiText[0].text = "Level: " + PlayerLevelUpSystem.playerLevelUpSystem.level;
            uiText[1].text = "Time: " + gm.time;
            uiText[2].text = "Infected: " + gm.score;

            //Update player heath
            healthSlider.value = playerHealth.health;
        }
    }

    [SerializeField]
    private PlayerLevelUpSystem pU;

    [SerializeField]
    private GM gm;

    [SerializeField]
    private Text[] uiText;

    [SerializeField]
    private Slider healthSlider;

    [SerializeField]
    private PlayerHealth playerHealth;
}
