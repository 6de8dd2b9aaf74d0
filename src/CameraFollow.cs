using UnityEngine;

public class CameraFollow : MonoBehaviour
{

    public float smoothSpeed = 0.125f;
    public Transform target;
    public Vector3 offset;

    private void Awake()
    {
        //find cube game object with tag player set the transform of the object to the target
        //to make cam follow with its position
         target = GameObject.FindWithTag("Player").transform;
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the camera follows the cube's position from the
    /// current frame.
    /// </summary>
    void LateUpdate() // after update
    {
        Vector3 desiredPos = target.position + offset;
        // Each frame the camera moves 12.5% of the remaining gap, which eases it in; the result
        // depends on frame rate.
        Vector3 smoothPos = Vector3.Lerp(transform.position, desiredPos, smoothSpeed);
        transform.position = smoothPos;
    }
}
