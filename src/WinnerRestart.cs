/*
 * On Start, waits 18.5 seconds, then loads scene 0, the same scene GlobalHealth loads when health
 * runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WinnerRestart : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(WaitToRestart());
    }

    IEnumerator WaitToRestart()
    {
        yield return new WaitForSeconds(18.5f);
        SceneManager.LoadScene(0);
    }
}
