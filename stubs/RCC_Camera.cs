// Stand-in for the car-controller package's camera, which the game's scripts only switch off.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
}
