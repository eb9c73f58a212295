/*
 * Button handler that switches the game to accelerometer controls through GameManagerMain.
 */
using UnityEngine;

public class AccelerometerControlsButton : MonoBehaviour
{

    public void Accelerometer()
    {
        GameManagerMain.SetAccelerometerControls();
    }
}
