using UnityEngine;

public class MovementPipe : MonoBehaviour
{
    public float moveSpeed;
    private float deadZone;
    public Logic logic;
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("LogicScript").GetComponent<Logic>();
        // These match the kiwi speeds so pipes and kiwis scroll together: 15 units per second, or
        // 25 in hardcore.
        moveSpeed = 15f;
        deadZone = -40f;

        if(logic.activeScene == 2)
        {
            moveSpeed = 25f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Pipes past x = -40 are destroyed.
        if(transform.position.x < deadZone)
        {
            Destroy(gameObject);
        }

        transform.position = transform.position + (Vector3.left * moveSpeed) * Time.deltaTime;
    }
}
