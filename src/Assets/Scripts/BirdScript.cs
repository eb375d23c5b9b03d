/*
 * Controls the player bird. While it is alive, Space gives it a fixed upward speed, and touching a
 * Box-tagged object ends the round through Logic.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BirdScript : MonoBehaviour
{
    public Rigidbody2D birdRigidBody;
    public float flyStrenght;
    public Logic logic;
    public bool birdIsAlive;
    private int activeScenePrivate;
    // Start is called before the first frame update
    
    void Start()
    {
        flyStrenght = 15f;
        birdIsAlive = true;
        gameObject.name = "Bob";
        logic = GameObject.FindGameObjectWithTag("LogicScript").GetComponent<Logic>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space) && birdIsAlive)
        {
            // Sets the velocity outright instead of adding force, so each flap gives the same 15
            // upward whatever the falling speed.
            birdRigidBody.velocity = Vector2.up * flyStrenght;
        }

        if(!birdIsAlive)
        {
            float randomAngle = Random.Range(0, 360);
            transform.Rotate(transform.rotation.x, transform.rotation.y, (transform.rotation.z - randomAngle) * Time.deltaTime);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Box")
        {
            logic.GameOver();
            birdIsAlive = false;
            // Retagging to Dead stops triggerScript from awarding points after the hit.
            gameObject.tag = "Dead";
        }
    }
}
