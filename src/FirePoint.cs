/*
 * Each frame counts a cooldown down and, once it drops below zero, spawns a projectile copy here,
 * aimed at most maxSpread degrees off forward and pushed with projForce.
 */
using System;
using UnityEngine;

public class FirePoint : MonoBehaviour
{
    public Rigidbody projectile;
    public int projForce;
    public float maxSpread;
    public int fireRate;

    private int cooldown;

    Quaternion retarget() {
        Vector3 dir = transform.forward;
        Quaternion fwd = Quaternion.LookRotation(dir);
        Quaternion spread = UnityEngine.Random.rotation;
        return Quaternion.RotateTowards(fwd,spread,UnityEngine.Random.Range(0.0f,maxSpread));
    }

    void attemptFire(){
        // Cooldown starts at zero, so the first Update fires; after a shot with fireRate 3 the
        // frames run 2, 1, 0, -1, giving one shot every fireRate + 1 frames.
        if (--cooldown < 0) {
            fire(retarget());
        }
    }
    void fire(Quaternion dir) {
        Rigidbody shot = Instantiate(projectile, transform.position, dir);
        shot.AddForce(shot.gameObject.transform.forward * projForce);
        cooldown = fireRate;
    }

    public void die() {
        gameObject.SetActive(false);
    }
    void Update()
    {
        attemptFire();
    }
}
