// Stand-in for the car-controller asset's mobile buttons script: it keeps the chosen controller
// (0 arrow buttons, 1 tilt, 2 steering wheel) and logs it; there are no buttons or car to steer here.
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
    public int controller;

    public void ChangeController(int index)
    {
        controller = index;
        Debug.Log("controller " + index);
    }
}
