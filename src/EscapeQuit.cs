using UnityEngine;

public class EscapeQuit : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
       // Application.Quit has no effect in the Editor; only builds close.
       if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

    }
}
