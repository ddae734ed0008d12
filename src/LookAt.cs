/*
 * Each frame, turns this object so its forward axis points at thePlayer.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
    public Transform thePlayer; 
     void Update()
    {
        transform.LookAt(thePlayer);
    }
}
