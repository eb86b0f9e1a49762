/*
 * Sets a shared static flag when an object tagged Player enters this trigger; Start clears it in
 * each new scene.
 */
using UnityEngine;

public class Boundry : MonoBehaviour
{
    [HideInInspector]
    public static bool readyToFail = false;


    // Use this for initialization
    void Start()
    {
        readyToFail = false;
    }

    private void OnTriggerEnter(Collider trigger)
    {
        if (trigger.gameObject.tag == "Player")
        {
            readyToFail = true;
        }
    }
}
