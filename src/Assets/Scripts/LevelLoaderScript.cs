/*
 * Handles scene changes and an FPS readout. Each Load method plays the Start transition trigger,
 * waits one second, then loads build index 0, 1 or 2. Escape quits, and every scene except index 0
 * shows the counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoaderScript : MonoBehaviour
{
    public Animator transition;
    public int avgFrameRate;
    public Text display_Text;


    void Update()
    {
        if(Input.GetKey("escape"))
        {
            Application.Quit();
        }

        if(SceneManager.GetActiveScene().buildIndex != 0)
        {
            DisplayFps();
        }
    }

    [ContextMenu("Start Game")]
    public void StartGame()
    {
        LoadGame();
    }

    [ContextMenu("Quit Game")]
    public void QuitGame()
    {
        Application.Quit();
    }

    public void LoadGame()
    {
        StartCoroutine(LoadGameIE(1));
    }

    public void LoadHGame()
    {
        StartCoroutine(LoadGameIE(2));
    }

    public void LoadMenu()
    {
        StartCoroutine(LoadGameIE(0));
    }

    public void DisplayFps()
    {
        // This is the average since launch, not a per-frame value: 600 frames after 10 seconds
        // shows 60 FPS.
        avgFrameRate = (int)(Time.frameCount / Time.time);
        display_Text.text = avgFrameRate.ToString() + " FPS";
    }

    IEnumerator LoadGameIE(int levelIndex)
    {
        transition.SetTrigger("Start");

        // Gives the transition animation a second to play before the scene swaps.
        yield return new WaitForSeconds(1f);

        SceneManager.LoadScene(levelIndex);
    }
}
