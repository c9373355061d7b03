/*
 * Runs a scripted session and logs what happens. It logs the orb's distance over five frames. A
 * click and two trigger stays test whether the grabable box and the untagged thing are taken, and
 * a second click releases the box. It then hits the orb three times, hits the player until a scene
 * loads, and runs one long frame to show the kill timers. Scene builds every object and holds the
 * helpers that send collision and trigger messages.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.SceneManagement;

var s = new Scene();
var orb = s.Enemy.transform;
var box = s.Box.GetComponent<Rigidbody>();
// The frame runs in the loop's step, so each log shows the state before that frame, starting at
// 20.2, the length of (0, 3, 20).
for (int i = 0; i < 5; i++, Engine.Frame())
    Debug.Log($"orb {orb.position.Length():0.0} off; shots {Scene.Shots.Length}");
// A click frame, so Input.GetMouseButtonDown(0) is true during every Update it runs.
Engine.Frame(true);
s.Stay(s.Box);
s.Stay(s.Thing);
Engine.Frame();
Debug.Log($"box taken {box.transform.parent != null}, thing taken {s.Thing.transform.parent != null}; box pulled {box.velocity}");
Engine.Frame(true);
Debug.Log($"box let go {box.transform.parent == null}, thrown {box.velocity}");
foreach (var speed in new[] { 3, 9, 9 })
    Scene.Hit(orb, speed);
var at = orb.position;
Scene.Frames(5);
Debug.Log($"hits at 3, 9, 9, then 5 frames: orb moved {(at - orb.position).Length()}; shots {Scene.Shots.Length}");
// Engine.Reset in the Scene constructor cleared loadedScene, so this keeps hitting the player
// until one of the hits loads a scene.
while (SceneManager.loadedScene == null)
    Scene.Hit(s.PlayerDamage, 9);
// Thirteen frames of 0.1 s have put Time.time near 1.3, so this single frame takes it past 10001
// and removes every object whose destroy time is at or below that.
Time.deltaTime = 10000;
Engine.Frame();
Debug.Log($"{Time.time:0} s on: KillTimers {Scene.Shots.Length}");

// What the scene file holds, and what Unity's physics would deliver.
public class Scene
{
    public PlayerDamage PlayerDamage;
    public Hand Hand;
    public grab Grab;
    public GameObject Box, Thing;
    public Enemy Enemy;
    public OrbDamage OrbDamage;
    public FirePoint FirePoint;

    public Scene()
    {
        // Reset empties the object list, Physics.ignored and loadedScene, but Time.time keeps
        // running on from earlier scenes.
        Engine.Reset();
        Time.deltaTime = 0.1f;
        var controller = new UnityStandardAssets.Characters.FirstPerson.FirstPersonController();
        var player = Make("Player", null, default, controller, new CharacterController(), new AudioSource(),
            PlayerDamage = new() { health = 3, damThresh = 5, Hurt = new() { name = "Hurt" } });
        Make("Hand", player, default, new AudioSource(), Hand = new() { PickUp = new() { name = "PickUp" }, Shoot = new() { name = "Shoot" } });
        Make("Grab Orb", player, new Vector3(0, 0, 2), new SphereCollider(), new Rigidbody(), Grab = new());
        Box = Make("Box", null, new Vector3(0, 0, 2.5f), new Rigidbody(), new Collider());
        Box.tag = "grabable";
        Thing = Make("Thing", null, default, new Collider());
        var projectile = new Rigidbody();
        // The Shot prototype is inactive, so Frame never updates it and Shots does not count it;
        // its Rigidbody is the projectile FirePoint is given.
        Make("Shot", null, default, projectile, new KillTimer()).SetActive(false);
        var orb = Make("Enemy Orb", null, new Vector3(0, 3, 20), new Rigidbody { useGravity = false }, new AudioSource(),
            Enemy = new() { Player = controller, MoveSpeed = 4, MinDist = 5 },
            OrbDamage = new() { damThresh = 5, Enemy_Death = new() { name = "Enemy_Death" } });
        FirePoint = OrbDamage.front = new() { projectile = projectile, projForce = 500, maxSpread = 5, fireRate = 3 };
        // A child of the orb at world (0, 3, 21), one unit ahead of it along Z.
        Make("Fire Point", orb, new Vector3(0, 3, 21), FirePoint);
    }

    public static KillTimer[] Shots => GameObject.FindObjectsOfType<KillTimer>();

    public static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }

    /// <summary>
    /// relativeVelocity points along Z, so its magnitude equals speed.
    /// </summary>
    public static void Hit(Component target, float speed) => target.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, speed) });

    public void Stay(GameObject thing) => Grab.gameObject.SendMessage("OnTriggerStay", thing.GetComponent<Collider>());

    static GameObject Make(string name, GameObject parent, Vector3 position, params Component[] components)
    {
        var made = new GameObject(name);
        made.transform.position = position;
        made.transform.parent = parent?.transform;
        // Components are added after position and parent are set, so each Awake already sees them;
        // they are added in the order given, so earlier components exist when a later one wakes.
        foreach (var component in components) made.AddComponent(component);
        return made;
    }
}
