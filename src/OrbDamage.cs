/*
 * A hard enough hit disables the linked FirePoint and turns on gravity so the body falls. The
 * death clip plays only on the first hit, guarded by the death flag.
 */
using UnityEngine;

public class OrbDamage : Damageable
{
    public FirePoint front;
    private Rigidbody orb;
    public AudioClip Enemy_Death;
    AudioSource source;
    bool death;
    float volLowRange = .5f;
    float volHighRange = 1.0f;

    void Start()
    {
        orb = GetComponent<Rigidbody>();
    }

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public override void takeDamage() {
        front.die();
        orb.useGravity = true;
        Debug.Log("ORB TOOK DAMAGE");
        if(!death) {
            float vol = UnityEngine.Random.Range(volLowRange, volHighRange);
            source.PlayOneShot(Enemy_Death,vol);

            death = true;
        }
    }
}
