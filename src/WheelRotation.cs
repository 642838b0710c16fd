/*
 * Spins wheel objects chosen by tag or by exact object name, at 400 degrees per second around a
 * local axis, scaled by Time.smoothDeltaTime.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour {
    
	void Start () {
		
	}
	
	void Update () {

        if (transform.gameObject.tag == "SideCarWheel")
        {
            // Example: at 60 frames per second smoothDeltaTime is about 0.0167, so each frame
            // turns roughly 6.7 degrees.
            transform.Rotate(Vector3.left * 400 * Time.smoothDeltaTime);
        }
        if (transform.gameObject.name == "RedFrontLeftWheel" || transform.gameObject.name == "RedFrontRightWheel" || transform.gameObject.name == "RedBackRightWheel" || transform.gameObject.name == "RedBackLeftWheel")
        {
            transform.Rotate(Vector3.back * 400 * Time.smoothDeltaTime);
        }
        if (transform.gameObject.name == "VanFleft" || transform.gameObject.name == "VanBright" || transform.gameObject.name == "VanFright" || transform.gameObject.name == "VanBleft")
        {
            transform.Rotate(Vector3.back * 400 * Time.smoothDeltaTime);
        }
        // The names wheel_1 to wheel_4 only spin in the scene named LevelTwo; in any other scene
        // those objects stay still.
        if (Application.loadedLevelName == "LevelTwo")
        {
            if (transform.gameObject.name == "wheel_1" || transform.gameObject.name == "wheel_2" || transform.gameObject.name == "wheel_3" || transform.gameObject.name == "wheel_4")
            {
                transform.Rotate(Vector3.left * 400 * Time.smoothDeltaTime);
            }
        }

	}
}
