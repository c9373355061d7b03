/*
 * Each left mouse press toggles the hand between two poses, rotating it 90 degrees about its local
 * z axis and playing a clip at a random volume from half to full. A press while up lowers it and
 * plays PickUp; a press while down raises it and plays Shoot.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Hand : MonoBehaviour
{
    public bool handUp = true;
    public float rotateSpeed = 10f;
    public int delay1 = 30;
    public int delay2 = 30;
    public int z_axis = 15;

    public AudioClip PickUp;
    public AudioClip Shoot;
    AudioSource source;
    float volLowRange = .5f;
    float volHighRange = 1.0f;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Awake()
    {
        // The AudioSource must sit on this same GameObject; Awake fills it before any Update can
        // call PlayOneShot.
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {   
        delay1--;
        if(Input.GetMouseButtonDown(0) && handUp == true){
            transform.Rotate(0, 0, -90);
            Debug.Log("Hand_Down");
            handUp = false;
            float vol1 = UnityEngine.Random.Range(volLowRange, volHighRange);
            source.PlayOneShot(PickUp,vol1);
        }
        else if(Input.GetMouseButtonDown(0) && handUp == false){
            transform.Rotate(0, 0, 90);
            Debug.Log("Hand_Up");
            handUp = true;
            float vol2 = UnityEngine.Random.Range(volLowRange, volHighRange);
            source.PlayOneShot(Shoot,vol2);
        }
    }
}
