using UnityEngine;

/// <summary>
/// Orbits this object around the Player-tagged object, which must exist when Start runs.
/// </summary>
public class RotateCam : MonoBehaviour {
    public GameObject target;
    public float speed = 5f;
    void Start() {
        // Initialize the player's target
        target = GameObject.FindWithTag("Player");

        // Have the camera look at the player
        transform.LookAt(target.transform);
    }

    /// <summary>
    /// RotateAround takes degrees, so a speed of 5 makes one full orbit in 72 seconds.
    /// </summary>
    void Update() {
        // Rotate around the player at the desired speed
        transform.RotateAround(target.transform.position, Vector3.up, Time.deltaTime * speed);
    }
}
