/*
 * Makes this object hop while the player is within 100 units, using its CharacterController and a
 * vertical speed that rises to jumpforce on landing and drains by gravityfall per second.
 */
using UnityEngine;

public class VirusAnimation : MonoBehaviour {
    
    public GameObject player;
    
    
    public CharacterController controller;
    
    public float jumpforce;
    public float gravityfall;
    private float gravity;
    
    private bool jumping;

    void Start (){    
        controller = GetComponent<CharacterController>();
    }

    void Update () {
        float dis = Vector3.Distance(player.transform.position, transform.position);
        if (dis <= 100)
        {
            jumping = true;
        }
        else
        {
            jumping = false;
        }
        if (jumping)
        {
            // Moves by the current vertical speed; gravity starts at zero, so the first hop begins
            // only after a landing sets it.
            controller.Move(Vector3.up * gravity * Time.deltaTime);
            controller.collider.transform.Translate(Vector3.up * 15.0f * Time.deltaTime);

            gravity -= gravityfall * Time.deltaTime;

            // Example: with jumpforce 10 and gravityfall 20, vertical speed falls from 10 to 0 in
            // half a second, then turns negative until grounded again.
            if (controller.isGrounded)
            {
                animation.Play("jumping");
                animation["jumping"].speed = 0.5f;
                jumping = false;
                gravity = jumpforce;
            }
        }
    }
}
