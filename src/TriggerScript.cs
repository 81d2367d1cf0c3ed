/*
 * Tracks which wheels are inside this trigger volume. When a collider tagged as one of four wheels
 * enters or leaves, the matching boolean on the WheelTrigger component of the object tagged
 * GameController is set to true or false. Other code can then read wheel contact from that one
 * shared component. Start copies those four flags into local fields once.
 */
using UnityEngine;
using UnityEngine.UI;


public class TriggerScript : MonoBehaviour
{
    /// <summary>
    /// Snapshot of the WheelTrigger flags taken in Start. The trigger handlers write to
    /// WheelTrigger directly and never refresh these copies.
    /// </summary>
    bool FrontLeftWheel;
    bool FrontRightWheel;
    bool RearRightWheel;
    bool RearLeftWheel;
    // Use this for initialization
    void Start()
    {
        FrontLeftWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontLeftWheel;
        FrontRightWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontRightWheel;
        RearRightWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearRightWheel;
        RearLeftWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearLeftWheel;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        // Each tag is tested on its own, so a collider updates at most the one flag its tag names.
        // Colliders with any other tag change nothing.
        if(other.gameObject.tag.Equals("FrontLeftWheel"))
        {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontLeftWheel = true;
        }

        if (other.gameObject.tag.Equals("FrontRightWheel"))
        {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontRightWheel = true;
        }

        if (other.gameObject.tag.Equals("RearRightWheel"))
        {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearRightWheel = true;
        }

        if (other.gameObject.tag.Equals("RearLeftWheel"))
        {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearLeftWheel = true;
        }


    }

    /// <summary>
    /// Mirrors OnTriggerEnter by clearing the flag when the wheel leaves. A wheel that never exits
    /// keeps its flag true.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("FrontLeftWheel"))
        {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontLeftWheel = false;
        }

        if (other.gameObject.tag.Equals("FrontRightWheel"))
        {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontRightWheel = false;
        }

        if (other.gameObject.tag.Equals("RearRightWheel"))
        {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearRightWheel = false;
        }

        if (other.gameObject.tag.Equals("RearLeftWheel"))
        {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearLeftWheel = false;
        }
    }
}
