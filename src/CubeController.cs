using UnityEngine;

public class CubeController : MonoBehaviour
{
    public float speed; //variable to control the speed of the cube
    void Update()
    {// if user presses key horizantol returns a, d, -1 or 1 
        // if user presses key vertical returns w, s, -1 or 1 
        float horizontal = Input.GetAxis("Horizontal") * Time.deltaTime * speed;
        float vertical = Input.GetAxis("Vertical") * Time.deltaTime * speed;
        
        // Translate uses the cube's local axes. Multiplying by deltaTime makes speed per second
        // rather than per frame.
        transform.Translate(horizontal, 0, vertical);
    }
}
