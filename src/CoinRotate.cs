/*
 * Spins the object about Y by rotateSpeed degrees per frame, and stops when Time.timeScale is 0.
 */
using UnityEngine;

public class CoinRotate : MonoBehaviour
{
    public int rotateSpeed = 2;
    void Update()
    {
        transform.Rotate(0, rotateSpeed * Time.timeScale, 0);
    }
}
