/*
 * Runs the menu: the start button swaps the start canvas for the ready canvas, and the ready
 * button then loads the game scene at build index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    public GameObject startCanvas;
    public GameObject readyCanvas;

    public Button startButton;
    public Button readyButton;

    #region Flappy Bird UI Functions

    void Start()
    {
        startButton.onClick.AddListener(ClickToReady);
        readyButton.onClick.AddListener(ClickToGame);
    }

    void ClickToReady()
    {
        // The canvas checks enforce the order, so each button acts only during its own step.
        if (startCanvas.activeSelf && !readyCanvas.activeSelf)
        {
            startCanvas.SetActive(false);
            readyCanvas.SetActive(true);
        }
    }

    void ClickToGame()
    {
        if(!startCanvas.activeSelf && readyCanvas.activeSelf)
        {
            SceneManager.LoadScene(1);
        }        
    }

    #endregion
}
