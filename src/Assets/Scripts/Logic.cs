/*
 * Holds the round's score and end state. Triggers call AddScore, the bird calls GameOver, and the
 * spawner, movers and background read score and activeScene. Pressing K in build index 1 while the
 * bird lives plays a particle burst once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Logic : MonoBehaviour
{  
    public int playerScore;
    public Text scoreText;
    public GameObject gameOverOverlay;
    public int score;
    private bool kiwiEasterEgg;
    public ParticleSystem kiwiParticles;
    private BirdScript bird;
    public int activeScene;

    // Start is called before the first frame update

    void Start()
    {
        score = 0;
        kiwiEasterEgg = false;
        // Requires an object tagged Birdy that carries BirdScript.
        bird = GameObject.FindGameObjectWithTag("Birdy").GetComponent<BirdScript>();
        activeScene = SceneManager.GetActiveScene().buildIndex;
    }

    void Update()
    {
        if(!kiwiEasterEgg && bird.birdIsAlive && Input.GetKeyDown(KeyCode.K) && activeScene == 1)
        {
            kiwiParticles.Play();
            kiwiEasterEgg = true;
        }
    }

    [ContextMenu("Add one score")]
    public void AddScore(int scoreToAdd)
    {
        playerScore = playerScore + scoreToAdd;
        score = score + scoreToAdd;
        scoreText.text = playerScore.ToString();
    }

    [ContextMenu("Restart game")]
    public void RestartGame()
    {
        // Reloading the scene recreates every object, which resets both counters and the kiwi
        // flag.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GameOver()
    {
        gameOverOverlay.SetActive(true);
    }
}
