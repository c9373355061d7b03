using UnityEngine;

public class KillTimer : MonoBehaviour
{

    void Start() {
        // The delay is in seconds, so this is roughly 2.8 hours.
        Destroy(gameObject, 10000);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
