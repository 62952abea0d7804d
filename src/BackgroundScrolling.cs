/*
 * Scrolls this background left while the game runs and wraps it back to the front marker's
 * starting position when it reaches the back marker, so it loops without end.
 */
using UnityEngine;

public class BackgroundScrolling : MonoBehaviour
{
    public Transform frontTransform;
    public Transform backTransform;

    Vector3 frontPosition;
    Vector3 backPosition;

    void Start()
    {
        frontPosition = frontTransform.position;
        backPosition = backTransform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(!GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().isGameOver)
        {
            if (transform.position.x - backPosition.x < float.Epsilon)
            {
                transform.position = frontPosition;
            }

            // Translate works in local space here, and the speed comes to one unit per second.
            transform.Translate(Vector2.left * Time.deltaTime);
        }
    }
}
