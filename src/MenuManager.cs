/*
 * Public handlers load scene index 1, toggle between two panels, or quit the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public void StartGame()
    {
        SceneManager.LoadScene(1);
    }

    public void OnCredits() // pannel activate
    {
        pannels[0].SetActive(false);
        pannels[1].SetActive(true);
    }

    public void OnBack() // pannel deactivate
    {
        pannels[0].SetActive(true);
        pannels[1].SetActive(false);
    }

    public void GameOver()
    {
        Application.Quit();
    }

    /// <summary>
    /// Needs at least two entries; OnCredits shows entry 1 and hides 0, OnBack reverses.
    /// </summary>
    [SerializeField]
    private GameObject[] pannels;
}
