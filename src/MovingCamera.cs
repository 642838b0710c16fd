/*
 * Follows the chosen player character at a fixed offset, swinging around to the player's heading
 * with damped yaw, and tilts the camera on death or when movement stops. Awake picks and activates
 * one of four player objects from PlayerAndWorldSelection.count. A coroutine started on the first
 * LateUpdate turns the car on after 15 seconds on levels other than LevelTwo and LevelFour.
 */
using UnityEngine;
using System.Collections;

public class MovingCamera : MonoBehaviour
{

    public float damping = 1f;

    public GameObject playerone;

    public GameObject playertwo;

    public GameObject playerthree;

    public GameObject playerfour;

    public GameObject car;

    /// <summary>
    /// Set in Awake, where only count values 0 through 3 select a player; Start and LateUpdate read
    /// it.
    /// </summary>
    protected GameObject target;

    private Vector3 offset;

    private bool _iscar;

    private Vector3 playeroffset;

    private Transform destination;

    private void Awake()
    {
        if (PlayerAndWorldSelection.count == 0)
        {
            this.target = this.playerone;
            this.playerone.SetActive(true);
        }
        else if (PlayerAndWorldSelection.count == 1)
        {
            this.target = this.playertwo;
            this.playertwo.SetActive(true);
        }
        else if (PlayerAndWorldSelection.count == 2)
        {
            this.target = this.playerthree;
            this.playerthree.SetActive(true);
        }
        else if (PlayerAndWorldSelection.count == 3)
        {
            this.target = this.playerfour;
            this.playerfour.SetActive(true);
        }
        // The car is hidden on these levels for good; WaitAndPrint turns it on after 15 seconds
        // on the others.
        if (Application.loadedLevelName == "LevelTwo" || Application.loadedLevelName == "LevelFour")
        {
            this.car.gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        this.playeroffset = this.offset;
        // Offset from the camera to the target at start: a target at (0, 0, 10) and a camera at
        // (0, 3, 0) give (0, -3, 10), so with zero yaw the camera goes back to (0, 3, 0) relative
        // to the target.
        this.offset = this.target.transform.position - base.transform.position;
    }

    private void LateUpdate()
    {
        // The flag makes the car coroutine start only once, on the first frame.
        if (!this._iscar)
        {
            this._iscar = true;
            base.StartCoroutine(this.WaitAndPrint(15f));
        }
        if (GestureSwip.stopDeathAnim)
        {
            base.transform.rotation = Quaternion.Euler(20f, 0f, 0f);
        }
        if (!GestureSwip.isMove)
        {
            // Eases the pitch toward 10 degrees at 5 degrees per second while the player is not
            // moving.
            base.transform.rotation = Quaternion.RotateTowards(base.transform.rotation, Quaternion.Euler(10f, 0f, 0f), 5f * Time.smoothDeltaTime);
        }
        float yaw = base.transform.eulerAngles.y;
        float targetYaw = this.target.transform.eulerAngles.y;
        // Moves the camera's current yaw toward the target's yaw by a fraction of deltaTime times
        // damping, about 1.6 percent per frame at 60 fps with damping 1; only the position uses
        // this angle, and the camera's rotation is not set from it.
        float dampedYaw = Mathf.LerpAngle(yaw, targetYaw, Time.deltaTime * this.damping);
        Quaternion rotation = Quaternion.Euler(0f, dampedYaw, 0f);
        base.transform.position = this.target.transform.position - rotation * offset;
    }

    private IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        if (Application.loadedLevelName != "LevelTwo" && Application.loadedLevelName != "LevelFour")
        {
            this.car.gameObject.SetActive(true);
        }
    }
}
