/*
 * Spawns pipes at a fixed interval and occasional kiwis between them, both at random heights
 * around the spawner. As Logic.score rises it shortens the interval and changes the height spread.
 * Build index 1 and 2 use separate tables, and index 2 never spawns kiwis.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class spawnEngine : MonoBehaviour
{
    public Logic logic;
    public GameObject pipe;
    public GameObject kiwi;
    public float spawnRate;
    private float timer;
    public bool spawningKiwi;
    public float heighOffset;
    public int kiwiOffset;
    public float kiwiSpawningOffset;
    private int activeScenePrivate;

    // Start is called before the first frame update
    void Start()
    {
        spawnRate = 3;
        kiwiSpawningOffset = spawnRate / 2;
        heighOffset = 8f;
        kiwiOffset = 17;
        logic = GameObject.FindGameObjectWithTag("LogicScript").GetComponent<Logic>();
        activeScenePrivate = SceneManager.GetActiveScene().buildIndex;

        if(activeScenePrivate == 2)
        {
            spawnRate = 1;
            heighOffset = 8;
        }

        // The first pipe appears at once instead of after one full interval.
        SpawnPipe();
        spawningKiwi = true;

        if(activeScenePrivate == 2)
        {
            spawningKiwi = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame so the kiwi still lands halfway between pipes after spawnRate
        // changes. With spawnRate 3, a kiwi appears about 1.5 seconds after a pipe.
        kiwiSpawningOffset = spawnRate / 2;

        if(timer > kiwiSpawningOffset && spawningKiwi)
        {
            SpawnKiwi();
            spawningKiwi = false;
        }
        if(timer < spawnRate)
        {
            timer = timer + Time.deltaTime;
        }
        else
        {
            SpawnPipe();
            timer = 0;
            // Integer Range excludes 4, so this gives a one-in-three chance of a kiwi in the next
            // gap.
            if(Random.Range(1, 4) == 1)
            {
                spawningKiwi = true;
            }

            if(activeScenePrivate == 2)
            {
                spawningKiwi = false;
            }
        }

        if(activeScenePrivate == 1)
        {
            if(logic.score >= 30)
            {
                spawnRate = 1.4f;
                heighOffset = 12;
            }
            else if(logic.score >= 20)
            {
                // Only the interval changes here. The spread keeps the 10 set at score 10, since
                // score rises by 1 or 2 and passes through that band.
                spawnRate = 1.5f;
            }
            else if(logic.score >= 10)
            {
                spawnRate = 2f;
                heighOffset = 10f;
            }
        }
        
        if(activeScenePrivate == 2)
        {
            if(logic.score >= 30)
            {
                spawnRate = 0.47f;
                heighOffset = 6;
            }
            else if(logic.score >= 20)
            {
                heighOffset = 6.6f;
                spawnRate = 0.6f;
            }
            else if(logic.score >= 10)
            {
                spawnRate = 0.75f;
                heighOffset = 7.3f;
            }
        }

    }
    void SpawnPipe()
    {
        // The pipe centre is uniform within plus or minus heighOffset of the spawner: with y 0 and
        // offset 8, it lands between -8 and 8.
        float lowestPoint = transform.position.y - heighOffset;
        float highestPoint = transform.position.y + heighOffset;

        Instantiate(pipe, new Vector3(transform.position.x, 
        Random.Range(lowestPoint, highestPoint), 0), transform.rotation);
    }

    void SpawnKiwi()
    {
        float lowestKiwiPoint = transform.position.y - kiwiOffset;
        float highestKiwiPoint = transform.position.y + kiwiOffset;

        Instantiate(kiwi, new Vector3(transform.position.x, Random.Range(lowestKiwiPoint, highestKiwiPoint), 0), transform.rotation);
    }
}
