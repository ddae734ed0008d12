/*
 * Each frame casts a ray forward and stores the hit distance in an instance field and a static
 * field. When the ray misses, both keep their last value.
 */
using UnityEngine;

public class PlayerCasting : MonoBehaviour
{
    public static float distanceFromTarget;
    public float toTarget;
    void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            toTarget = hit.distance;
            distanceFromTarget = toTarget;


        }
    }
}
