/*
 * Prebuilds five inactive pipes, then every three seconds activates the first idle one at the
 * pool's position with a random vertical offset; pipes deactivate themselves to return to the
 * pool.
 */
using UnityEngine;

public class PipePool : MonoBehaviour
{
    public GameObject pipePrefab;

    private GameObject[] pipes = new GameObject[5];

    private void Awake()
    {
        for (int i = 0; i < pipes.Length; i++)
        {
            pipes[i] = Instantiate(pipePrefab, transform.position, Quaternion.identity);
            pipes[i].SetActive(false);
        }
    }

    void Start()
    {
        InvokeRepeating("SpawnPipes", 0.2f, 3f);
    }

    void SpawnPipes()
    {
        float randomY = Random.Range(-0.5f, 1.5f);

        for (int i = 0; i < pipes.Length; i++)
        {
            // If all five are active, this tick spawns nothing.
            if (!pipes[i].activeSelf) 
            {
                pipes[i].SetActive(true);
                pipes[i].transform.position = transform.position + new Vector3(0, randomY);
                break;
            }
        }
    }
}
