/*
 * Each frame, moves this object along z according to how far the player's z has progressed,
 * keeping x and y fixed. The checks run in ascending order and none returns, so the last threshold
 * passed wins; at player z 7000 the 650, 2200, 3000 and 6500 checks all pass and the object ends
 * at z 7134.3. Below z 650 the object stays where it was placed.
 */
using UnityEngine;

public class Pond_Generator : MonoBehaviour {
	
	public GameObject player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		if (player.transform.position.z >= 650)
		{
		
			this.transform.position = new Vector3 (-0.3990238f,-9.558318f,1740.7f);
			
		}
		if (player.transform.position.z >= 2200)
		{
		
			this.transform.position = new Vector3 (-0.3990238f,-9.558318f,1870);
			
		}
		if (player.transform.position.z >= 3000)
		{
		
			this.transform.position = new Vector3 (-0.3990238f,-9.558318f,5742);
			
		}
		if (player.transform.position.z >= 6500)
		{
		
			this.transform.position = new Vector3 (-0.3990238f,-9.558318f,7134.3f);
			
		}
		if (player.transform.position.z >= 8000)
		{
		
			this.transform.position = new Vector3 (-0.3990238f,-9.558318f,9831f);
			
		}
		if (player.transform.position.z >= 11000)
		{
		
			this.transform.position = new Vector3 (-0.3990238f,-9.558318f,12527.78f);
			
		}
		if (player.transform.position.z >= 12696)
		{
		
			this.transform.position = new Vector3 (-0.3990238f,-9.558318f,15224.58f);
			
		}
		if (player.transform.position.z >= 15393)
		{
		
			this.transform.position = new Vector3 (-0.3990238f,-9.558318f,17921.5f);
			
		}
	
	}
	
	void OnCollisionEnter (Collision con)
	{
	}
	
}
