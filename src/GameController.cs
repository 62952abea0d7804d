/*
 * Holds the shared over flag and score, which the bird writes and other scripts read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public bool isGameOver;
    public int score;
}
