/*
 * Declares a component with no fields or methods, so attaching it changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimerScript : MonoBehaviour
{

}
