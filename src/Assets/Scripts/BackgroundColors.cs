/*
 * Tints the main camera's background toward a palette entry picked from Logic.score, with one
 * palette in build index 1 and another in build index 2. Awake caches the camera and scene index,
 * Start finds Logic, and each Update blends toward the current entry and then updates the index
 * for the next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BackgroundColors : MonoBehaviour
{
    [SerializeField] private Camera cameraRef;
    [SerializeField] private Color[] colors;
    [SerializeField] private Color[] colorsHardcore;
    [SerializeField] private float colorChangeSpeed;
    private int colorIndex;
    private int activeScenePrivate;
    public Logic logic;

    void Awake()
    {
        cameraRef = Camera.main;
        activeScenePrivate = SceneManager.GetActiveScene().buildIndex;
    }

    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("LogicScript").GetComponent<Logic>();
        // Replaces any inspector value. The blend factor is 0.1 * deltaTime per frame, so at 60
        // fps each frame closes about 0.17% of the remaining gap.
        colorChangeSpeed = 0.1f;
        
        if(activeScenePrivate == 2)
        {
            cameraRef.backgroundColor = colorsHardcore[0];
        }
    }

    void Update()
    {
        ColorChange();
        ColorChangeTime();
    }

    void ColorChange()
    {
        if(activeScenePrivate == 1)
        {
            cameraRef.backgroundColor = Color.Lerp(cameraRef.backgroundColor, colors[colorIndex], colorChangeSpeed * Time.deltaTime);
        }
        if(activeScenePrivate == 2)
        {
            cameraRef.backgroundColor = Color.Lerp(cameraRef.backgroundColor, colorsHardcore[colorIndex], colorChangeSpeed * Time.deltaTime);
        }
    }

    void ColorChangeTime()
    {
        // The index stays 0 below score 10 and never goes back down. Both palettes need at least
        // four entries.
        if(logic.score >= 30)
        {
            colorIndex = 3;
        }
        else if(logic.score >= 20)
        {
            colorIndex = 2;
        }
        else if(logic.score >= 10)
        {
            colorIndex = 1;
        }
    }

    void CheckColorIndex()
    {
        if(colorIndex >= colors.Length)
        {
            colorIndex = 0;
        }
        else
        {
            return;
        }
    }

    void OnDestroy()
    {
        cameraRef.backgroundColor = colors[0];
    }
}
