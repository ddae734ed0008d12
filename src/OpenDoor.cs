/*
 * When any collider enters the trigger, plays the door-open clip. After 4 seconds it plays the
 * close clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OpenDoor : MonoBehaviour
{
    public GameObject theDoor;

    private void OnTriggerEnter(Collider other)
    {
        theDoor.GetComponent<Animator>().Play("DoorOpenAnim");
        // Disabling the box collider keeps more trigger entries from restarting the sequence while
        // the door is open; CloseDoor turns it back on.
        GetComponent<BoxCollider>().enabled = false; 
        StartCoroutine(CloseDoor());


    }

    IEnumerator CloseDoor()
    {
        yield return new WaitForSeconds(4);
        theDoor.GetComponent<Animator>().Play("DoorCloseAnim");
        GetComponent<BoxCollider>().enabled = true;
    }
}
