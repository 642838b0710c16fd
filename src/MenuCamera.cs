/*
 * Moves the menu camera forward along z at 40 units per second and jumps it back to z -1087 once
 * it reaches 200, so the view loops.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour {

	
void LateUpdate () {

        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y, 300f), 40 * Time.smoothDeltaTime); 
        
        if(transform.position.z >= 200)
        {
        	transform.position = new Vector3(transform.position.x, transform.position.y, -1087f);
        }
	}

}
