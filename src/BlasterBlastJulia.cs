/*
 * Works the same way as BlasterBlast, but plays the PaintBallBlastingJulia clip. A Fire1 press
 * casts a ray from the camera and sends Damage to the object it hits. It then shows the effect for
 * 0.02 seconds and returns to New State. isBlasting rejects any shot until 0.47 seconds of waiting
 * end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlasterBlastJulia : MonoBehaviour
{
    public GameObject theBlaster;
    public GameObject theBlasterFX;
    public AudioSource theBlasterSFX;
    public bool isBlasting;
    public float targetDistance;
    public int damageAmount = 20;
    public GameObject Chicken;
    public Camera fpsCam;


    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            if (!isBlasting)
            {
                StartCoroutine(BlastingBlaster());

                
     
            }
        }
            
    }

    IEnumerator BlastingBlaster()
    {
        isBlasting = true;
        RaycastHit hit;
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit))
        {
            Debug.Log(hit.transform.name);


            // With DontRequireReceiver, objects that have no Damage method ignore the message
            // silently.
            hit.transform.SendMessage("Damage", SendMessageOptions.DontRequireReceiver);

        }

        theBlaster.GetComponent<Animator>().Play("PaintBallBlastingJulia");
        theBlasterFX.SetActive(true);
        theBlasterSFX.Play();
        yield return new WaitForSeconds(0.02f);
        theBlasterFX.SetActive(false);
        yield return new WaitForSeconds(0.45f);
        // Resetting to New State before clearing isBlasting means the next shot starts its clip
        // from the idle state.
        theBlaster.GetComponent<Animator>().Play("New State");
        isBlasting = false;
    }
}
