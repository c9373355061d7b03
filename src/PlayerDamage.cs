/*
 * Each qualifying collision plays Hurt and removes one health, reloading Scene_1 at zero or below.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
public class PlayerDamage : Damageable
{
    public int health;
    public AudioClip Hurt;
    AudioSource source;
    float volLowRange = .5f;
    float volHighRange = 1.0f;
    
    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public override void takeDamage() {
        Debug.Log("OW!");
        float vol = UnityEngine.Random.Range(volLowRange, volHighRange);
        source.PlayOneShot(Hurt, vol);
        // Predecrement: with health 1, the first hit gives 0 and restarts the scene.
        if(--health <= 0) {
            Debug.Log("Game Over!");
            SceneManager.LoadScene("Scene_1");
        }
    }
}
