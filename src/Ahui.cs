/*
 * Pushes the attached Rigidbody sideways from the horizontal input axis. Update reads input only
 * while joystick controls are on, and FixedUpdate applies the force.
 */
using UnityEngine;

public class Ahui : MonoBehaviour
{

    private Rigidbody body;
    private float xMovement;


    void Start()
    {
        body = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (GameManagerMain.joystickControls)
        {
            xMovement = UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        }
    }

    void FixedUpdate()
    {
        if (xMovement != 0 && GetComponent<Rigidbody>() != null)
        {
            // Dividing by timeScale keeps the push constant in slowed time: an axis of 1 at
            // timeScale 0.5 gives a force of 200.
            body.AddForce(xMovement * 100 / Time.timeScale, 0, 0);
        }
    }
}
