/*
 * Calls the overridable takeDamage whenever a collision's relative speed strictly exceeds
 * damThresh.
 */
using UnityEngine;

public class Damageable : MonoBehaviour
{
    public int damThresh;

    void OnCollisionEnter(Collision col) {
        if (col.relativeVelocity.magnitude > damThresh) {
            takeDamage();
        }
    }

    public virtual void takeDamage() {

    }
}
