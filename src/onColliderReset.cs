/*
 * Moves this object back to a fixed start position whenever it collides with an object tagged
 * Wall.
 */
using UnityEngine;

public class onColliderReset : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Wall")
        {
            gameObject.transform.position = new Vector3(-9,1, -3);
        }
    }
}
