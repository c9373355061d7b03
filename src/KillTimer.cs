using UnityEngine;

public class KillTimer : MonoBehaviour
{

    void Start() {
        Destroy(this, 10000);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
