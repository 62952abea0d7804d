/*
 * Shows the game-over canvas once the shared flag is set, refreshes the score label every frame,
 * and loads the menu scene when the menu button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class GameUI : MonoBehaviour
{
    public Button pauseButton;
    public Button menuButton;
    public GameObject GameOverCanvas;

    public Text scoreText;

    // Start is called before the first frame update
    void Start()
    {
        menuButton.onClick.AddListener(ReturnToMenu);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().isGameOver)
        {
            GameOverCanvas.SetActive(true);
        }

        // d2 pads to at least two digits: a score of 7 shows as "Score: 07", while 123 stays
        // "Score: 123".
        scoreText.text = string.Format("Score: {0:d2}", GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().score);

    }

    void ReturnToMenu()
    {
        SceneManager.LoadScene(0);
    }
}
