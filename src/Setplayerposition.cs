/*
 * Places the shared player controller, if present, at this object's position on start, and marks
 * the spot with a green editor sphere.
 */
using UnityEngine;

public class Setplayerposition : MonoBehaviour
{

    // Use this for initialization
     void Start()
    {
        if (playercontroller.Obj)
        {
          playercontroller.Obj.transform.position = transform.position;
        }
    }
    void OnDrawGizmos()
    {
		
		
		Gizmos.color = Color.green;
        Gizmos.DrawSphere(transform.position, 5);
    }
}
