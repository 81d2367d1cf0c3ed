/*
 * Spins its object about its local Y axis at 90 degrees per second, making one full turn every
 * four seconds.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    void Update()
    {
        transform.Rotate (new Vector3 (0, 90, 0) * Time.deltaTime);
    }
}
