/*
 * Turns an obstacle's collider off while the player is sliding and back on otherwise, once the
 * player is close, so a slide passes through it without a collision.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{

    public GameObject playerone;

    public GameObject playertwo;

    public GameObject playerthree;

    public GameObject playerfour;

    protected GameObject target;

    /// <summary>
    /// Picks the player object from PlayerAndWorldSelection.count in the same way as MovingCamera.
    /// </summary>
    private void Start()
    {
        if (PlayerAndWorldSelection.count == 0)
        {
            this.target = this.playerone;
        }
        else if (PlayerAndWorldSelection.count == 1)
        {
            this.target = this.playertwo;
        }
        else if (PlayerAndWorldSelection.count == 2)
        {
            this.target = this.playerthree;
        }
        else if (PlayerAndWorldSelection.count == 3)
        {
            this.target = this.playerfour;
        }
    }

    private void Update()
    {
        // The check uses only the z difference, so it covers obstacles up to 25 units ahead and
        // every obstacle behind; an obstacle at z 130 with the player at 110 gives 20, which is
        // inside the range.
        if (base.transform.position.z - this.target.transform.position.z < 25f)
        {
            if (GestureSwip.isSlide)
            {
                if (base.gameObject.collider.enabled)
                {
                    base.gameObject.collider.enabled = false;
                }
            }
            else if (!base.gameObject.collider.enabled)
            {
                base.gameObject.collider.enabled = true;
            }
        }
    }
}
