using UnityEngine;

public class MovementKiwi : MonoBehaviour
{
    public float moveSpeedKiwi;
    private float deadZoneKiwi;
    public Logic logic;
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("LogicScript").GetComponent<Logic>();
        // These override inspector values. Hardcore (scene 2) moves faster.
        moveSpeedKiwi = 15f;
        deadZoneKiwi = -40f;
        
        if(logic.activeScene == 2)
        {
            moveSpeedKiwi = 25f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Anything past x = -40 is off screen and gets removed.
        if(transform.position.x < deadZoneKiwi)
        {
            Destroy(gameObject);
        }

        transform.position = transform.position + (Vector3.left * moveSpeedKiwi) * Time.deltaTime;
    }
}
