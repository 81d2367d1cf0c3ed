using UnityEngine;

public class ManagerScript : MonoBehaviour
{

    public WheelTrigger wt;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
