/*
 * Keeps the camera at its starting world position added to the player's position, and turns it to
 * look at the player each frame.
 */
using UnityEngine;

public class OtherCameraMoving : MonoBehaviour {

    public GameObject player;

    private Vector3 offset;

    private void Start()
    {
        // The starting world position itself serves as the offset, so a camera placed at (0, 5,
        // -8) stays 5 above and 8 behind the player.
        this.offset = base.transform.position;
    }

    private void LateUpdate()
    {
        base.transform.position = this.player.transform.position + this.offset;
        base.transform.LookAt(this.player.transform);
    }

    private void Update()
    {
    }
}
