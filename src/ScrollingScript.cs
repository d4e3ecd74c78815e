/*
 * Moves the object each frame by speed times direction, scaled by frame time, and optionally moves
 * the main camera by the same amount. The object snaps back to resetPoint when it leaves the
 * bounds.
 */
using UnityEngine;

public class ScrollingScript : MonoBehaviour
{
    public Vector2 speed = new Vector2(2.0f, 0.0f);
    public Vector2 direction = new Vector2(-1.0f, 0.0f);
    public Vector2 xAxisBoundaries = new Vector2(-44f, 100f);
    public Vector2 yAxisBoundaries = new Vector2(-100f, 100f);
    public bool isLinkedToCamera;
    public Vector2 resetPoint;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Components multiply pairwise; with the defaults, speed (2,0) and direction (-1,0) give
        // -2 units per second along x.
        Vector3 movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0.0f);
        movement *= Time.deltaTime;

        transform.Translate(movement);

        if (isLinkedToCamera)
        {
            Camera.main.transform.Translate(movement);
        }

        // Each boundaries vector holds the minimum in x and the maximum in y. A reset keeps z and
        // does not move the camera back.
        if (transform.position.x < xAxisBoundaries.x || transform.position.y < yAxisBoundaries.x)
        {
            transform.position = new Vector3(resetPoint.x, resetPoint.y, transform.position.z);
        }
        else if (transform.position.x > xAxisBoundaries.y || transform.position.y > yAxisBoundaries.y)
        {
            transform.position = new Vector3(resetPoint.x, resetPoint.y, transform.position.z);
        }
    }
}
