/*
 * Keeps the player's health in a static field that AI attacks lower and Pickup raises. It resets
 * health to 20 on Start, writes it to a UI Text each frame, and loads scene 0 once it reaches 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GlobalHealth : MonoBehaviour
{
    public GameObject healthDisplay;
    public static int healthValue;
    public int internalHealth;
    void Start()
    {
        healthValue = 20;
    }
    void Update()
    {
        
        if (healthValue <= 0)
        {
            SceneManager.LoadScene(0);
        }
        internalHealth = healthValue;
        healthDisplay.GetComponent<Text>().text = "" + healthValue;

    }
}
