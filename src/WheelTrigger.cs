using UnityEngine;

/// <summary>
/// Sits on the GameController object. TriggerScript sets a wheel's flag while that wheel is in a
/// spot's trigger, and ParkingScript reads the four flags and clears them after loading.
/// </summary>
public class WheelTrigger : MonoBehaviour
{
    public bool FrontLeftWheel;
    public bool FrontRightWheel;
    public bool RearRightWheel;
    public bool RearLeftWheel;
}
