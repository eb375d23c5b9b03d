/*
 * Awards score when a layer-3 object not tagged Dead enters the trigger. A Kiwi-tagged trigger
 * gives 2 points and removes itself, and any other gives 1 point.
 */
using UnityEngine;

public class triggerScript : MonoBehaviour
{
    public Logic logic;
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("LogicScript").GetComponent<Logic>();
    }

    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(gameObject.tag == "Kiwi" && collision.gameObject.layer == 3 && collision.gameObject.tag != "Dead")
        {
            logic.AddScore(2);
            // Destroying the kiwi stops it from scoring twice.
            Destroy(gameObject);
        }
        else if(collision.gameObject.layer == 3 && collision.gameObject.tag != "Dead")
        {
            logic.AddScore(1);
        }
    }
}
