/*
 * Makes the camera follow a target with smoothing, keeping its centre inside limits taken from
 * four boundary objects found by name.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private float minX, maxX, minY, maxY;

    [SerializeField]
    private GameObject target;
    private GameObject boundryBottom,boundryTop,boundryLeft,boundryRight;

    public float smoothTime = 0.3f;
    private Vector3 velocity = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        boundryBottom = GameObject.Find("BoundryBottom");
        boundryTop = GameObject.Find("BoundryTop");
        boundryLeft = GameObject.Find("BoundryLeft");
        boundryRight = GameObject.Find("BoundryRight");

        // Example: with the left boundary at x = 0 and the right boundary at x = 40, the camera
        // centre stays between 8.5 and 31.5.
        minX = boundryLeft.transform.position.x + 8.5f;
        minY = boundryBottom.transform.position.y + 5f;
        maxX = boundryRight.transform.position.x - 8.5f;
        maxY = boundryTop.transform.position.y - 5f;
    }

    // Update is called once per frame
    void Update()
    {
        // The camera stops following while the death animation plays.
        if(!LifeNumber.playDeadAni)
        {
            Vector3 targetPos = new Vector3(Mathf.Clamp(target.transform.position.x, minX, maxX), Mathf.Clamp(target.transform.position.y, minY, maxY), transform.position.z);
            // SmoothDamp keeps its speed in velocity between frames, and smoothTime sets roughly
            // how long it takes to reach the target.
            transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, smoothTime);
        }
    }
}
