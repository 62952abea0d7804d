/*
 * Moves a pooled pipe left while the game runs and deactivates it, freeing it for reuse, once it
 * is over 12 units from its recorded origin.
 */
using UnityEngine;

public class Pipe : MonoBehaviour
{
    Vector3 originPosition;

    void Start()
    {
        // Start runs only at first activation, so later reuses keep this first position.
        originPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().isGameOver)
        {
            transform.Translate(Vector2.left * Time.deltaTime);

            if (Vector3.Distance(originPosition, transform.position) > 12)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
