/*
 * Each frame, casts a ray up to 100 units along the object's forward axis and prints a message on
 * any hit.
 */
using UnityEngine;

public class RaycastTest : MonoBehaviour 
{
    void Update()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        if (Physics.Raycast(transform.position, fwd, 100))
            print("There is something in front of the object!");
    }

}
