/*
 * Tracks the chicken's health, which drops by 5 per Damage message. When health reaches 0, it
 * plays Fall, disables the AI object and the main object's LookAt, and loads scene 1 after 2.5
 * seconds. ChickenFall makes this run once, because health stays at or below 0 on every later
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyFall : MonoBehaviour
{
    public bool ChickenFall;
    public int enemyHealth = 20;
    public GameObject enemyAI;
    public GameObject theChicken;
    public GameObject theChickenMain;

    public void Damage()
    {
        // From the starting 20, four hits bring health to 0.
        enemyHealth = enemyHealth - 5;
    }
    void Update()
    {
        if (enemyHealth <= 0)
        {
            if (!ChickenFall)
            {
                ChickenFall =true;
                theChicken.GetComponent<Animator>().Play("Fall");
                enemyAI.SetActive(false);
                theChickenMain.GetComponent<LookAt>().enabled = false;
                StartCoroutine(WaitToFinish());
            }

            
        }
    }

    IEnumerator WaitToFinish()
    {
        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene(1);
    }

}
