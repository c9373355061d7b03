/*
 * A left mouse press toggles between holding and releasing. A press opens a ten-frame window in
 * which trigger contacts tagged grabable are reparented here, moved to layer 8 and made to ignore
 * the CharacterController and SphereCollider found on this object or its ancestors. While holding,
 * child rigidbodies are pulled toward this object.
 */
using UnityEngine;

public class grab : MonoBehaviour
{
    public KeyCode grabKey = KeyCode.G;
    bool hold;
    int pullFrames;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (hold) {
            foreach(Rigidbody body in GetComponentsInChildren<Rigidbody>()) {
                // Force grows with distance like a spring: a body two units away gets a pull of
                // 200.
                body.AddForce((transform.position - body.transform.position) * 100);
            }
        }
        // Runs every frame, so captures stop ten frames after a grab; the counter keeps falling
        // below zero.
        pullFrames--;
        if (Input.GetMouseButtonDown(0)) {
            if(hold) {
                Release();
            } else {
                grab_();
            }
        }
        
    }

    private void OnTriggerStay(Collider other) {
        if (other.tag.Equals("grabable")) {
            if (pullFrames > 0) {
                other.GetComponent<Transform>().parent = transform;
                other.gameObject.layer = 8;
                Physics.IgnoreCollision(gameObject.GetComponentInParent<Transform>().GetComponentInParent<CharacterController>(), other);

                Physics.IgnoreCollision(gameObject.GetComponentInParent<Transform>().GetComponentInParent<SphereCollider>(), other);
            }
        }
        
    }
    
    public void Release() {
        hold = false;
        pullFrames = 0;
        foreach(Rigidbody body in GetComponentsInChildren<Rigidbody>())
        {
            body.AddForce(transform.forward * 10000);
            // GetComponentsInChildren includes this object's own rigidbody, which is pushed but
            // never unparented.
            if (body != GetComponent<Rigidbody>())
            {
                body.GetComponent<Transform>().parent = null;
            }
            
        }
    }

    // Starts grabbing anything in the orb
    public void grab_() {
        hold = true;
        pullFrames = 10;
    }
}
