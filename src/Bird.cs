/*
 * Drives the player bird: a click or space press launches it upward while the game runs, touching
 * land or an obstacle ends the game, and passing a score trigger adds a point, all through the
 * GameController found by tag at start.
 */
using UnityEngine;


public class Bird : MonoBehaviour
{
    Rigidbody2D rb2d;

    [SerializeField]
    GameController gameController;

    Animator animator;

    public AudioClip flyUpAC;
    public AudioClip getScoreAC;

    public AudioClip hitPipe;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        animator = GetComponent<Animator>();        
    }

    // Update is called once per frame
    void Update()
    {
        if(!gameController.isGameOver)
        {
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
            {
                // Range with int bounds excludes the upper bound, so the force is 180 to 219.
                int flyUpForce = UnityEngine.Random.Range(180, 220);
                // Clearing velocity first makes each flap rise the same amount however fast the
                // bird was falling.
                rb2d.velocity = Vector2.zero;
                rb2d.AddForce(Vector2.up * flyUpForce);
                animator.SetBool("IsClick", true);
                AudioSource.PlayClipAtPoint(flyUpAC, transform.position);
            }
        }

        // This check runs even after game over, so the flap animation still ends as the bird
        // falls.
        if(rb2d.velocity.y < 0)
        {
            animator.SetBool("IsClick", false);
        }
    }

    #region Judge fail function
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only the first hit counts; later collisions change no state and play no sound.
        if (!gameController.isGameOver)
        {
            if (collision.gameObject.CompareTag("Land") || collision.gameObject.CompareTag("Obstacle"))
            {
                AudioSource.PlayClipAtPoint(hitPipe, transform.position);
                gameController.isGameOver = true;
                Debug.Log(collision.gameObject.tag);
            }
        }
    }


    #endregion

    #region Score function
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!gameController.isGameOver && collision.gameObject.CompareTag("ScoreEnter"))
        {
            gameController.score++;
            AudioSource.PlayClipAtPoint(getScoreAC, transform.position);
            Debug.Log(gameController.score);
        }
    }
    #endregion
}
