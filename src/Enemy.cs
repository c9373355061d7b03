using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Enemy : MonoBehaviour
{
    public FirePoint front;
    public FirstPersonController Player;
    public int Health; 
    public float MoveSpeed;
    public int MinDist;
    public int MaxDist;
    public void takeDamage() {
    }
    private Rigidbody self;
    private float minY;

    // Start is called before the first frame update
    void Start()
    {
        self = GetComponent<Rigidbody>();
        // Spawn height becomes the floor that fixAxis never lets it sink below.
        minY = transform.position.y;
    }

    void advanceOnPlayer()
    {
        //look at the player at all times
        transform.LookAt(Player.transform);

        //move TOWARDS the player if the distance between is greater than MinDist
        if (Vector3.Distance(transform.position, Player.transform.position) >= MinDist)
        {
            // Moves along its facing after LookAt, so it climbs or dives toward the player.
            transform.position += transform.forward* MoveSpeed * Time.deltaTime;
        }
    }

    void fixAxis() {
        Vector3 pos = transform.position;
        if (pos.y < minY) {
            transform.position = new Vector3(pos.x,minY,pos.z);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Chasing only happens while gravity is off; once enabled, physics takes over.
        if(!self.useGravity) {
            advanceOnPlayer();
            fixAxis();
        }
        
    }
}
