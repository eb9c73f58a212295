/*
 * Lets callers hide the object carrying this component.
 */
using UnityEngine;

public class LevelText : MonoBehaviour {

	public void Disable()
    {
        // Deactivating also deactivates all child objects in the hierarchy.
        gameObject.SetActive(false);
    }
}
