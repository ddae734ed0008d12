/*
 * When a collider enters the trigger, starts the three doors' animations together and disables the
 * box collider. Because of that, the doors open once, and nothing in this script closes them.
 */
using UnityEngine;

public class SarahOpenDoor : MonoBehaviour
{
    public GameObject SarahDoor;
    public GameObject AlyssaDoor;
    public GameObject RachelDoor;

    private void OnTriggerEnter(Collider other)
    {
        SarahDoor.GetComponent<Animator>().Play("SarahDoorOpenAnim");
        AlyssaDoor.GetComponent<Animator>().Play("AlyssaDoor");
        RachelDoor.GetComponent<Animator>().Play("RachelDoor");
        GetComponent<BoxCollider>().enabled = false;
    }
}
