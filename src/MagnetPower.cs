/*
 * Moves a collectible toward the selected player while the magnet power-up is on, hides it when
 * the player touches it, and shows it again once the player has passed it. It also draws the
 * magnet or double-coin icon during a run. GestureSwip's static flags drive the pull and the
 * icons, and PlayerAndWorldSelection.count picks the target.
 */
using UnityEngine;
using System.Collections;


public class MagnetPower : MonoBehaviour {

	public GameObject playerone;
	public GameObject playertwo;
	public GameObject playerthree;
	public GameObject playerfour;

	public Texture mpwer;
	public Texture x2pwer;
	private bool ismpower;
	protected GameObject target;
	
	void Start()
	{

	  	// Count values 0 to 3 pick a player, and any other value leaves target null.
	  	if(PlayerAndWorldSelection.count == 0)
	  	{
	  		target = playerone;
	  	}
	  	else if(PlayerAndWorldSelection.count == 1)
	  	{
	  		target = playertwo;
	  	}
	  	else if(PlayerAndWorldSelection.count == 2)
	  	{
	  		target = playerthree;
	  	}
	  	else if(PlayerAndWorldSelection.count == 3)
	  	{
	  		target = playerfour;
	  	}
	}

	void LateUpdate()
	{
		
		float distance = Vector3.Distance(target.transform.position, this.transform.position);

		// Within 80 units, the object moves 44 units per second toward a point 1.5 above the
		// target. Every such frame starts another 3.2-second timer, and the first to finish clears
		// the magnet flag.
		if(GestureSwip.ismagnetpower == true &&  distance < 80 && GestureSwip.stopDeathAnim == false)
     	{
     		ismpower = true;
     		this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(target.transform.position.x,  target.transform.position.y+1.5f, target.transform.position.z), 44 * Time.smoothDeltaTime);
     		
     		StartCoroutine(waitformagnetactive(3.2f));
     	}
     	
     		// The object is re-enabled once it is more than 5 units behind the target: with the
     		// target at z 100, an object at z 94 reappears.
     		if(this.transform.position.z+5f < target.transform.position.z)
     	{
     		this.gameObject.collider.enabled = true;
     		this.gameObject.renderer.enabled = true;
     	}
     	
     	if(GestureSwip.stopDeathAnim == true)
     	{
     		ismpower = false;
     		GestureSwip.isx2power = false;
     	}
	}
	
	
	void OnTriggerEnter(Collider c)
	{	
				
	    if(c.gameObject.tag == "Player")
		{
		 	CoinManagement.coin += 10;
			this.gameObject.collider.enabled = false;
			this.gameObject.renderer.enabled = false;
		}
	}
	
	void OnGUI()
	{
		LeaderBoard.AutoResize (480, 800);
		if(ismpower == true && SaveMe._issave == false && GestureSwip.stopDeathAnim == false)
		{
			GUI.DrawTexture(new Rect(35,55,70,70), mpwer);
		}
		
		if(GestureSwip.isx2power == true && SaveMe._issave == false && GestureSwip.stopDeathAnim == false)
		{
			GUI.DrawTexture(new Rect(35,55,70,70), x2pwer);
		}
	}
	
IEnumerator waitformagnetactive(float waittime)
{
	
	yield return new WaitForSeconds(waittime); 
	
	GestureSwip.ismagnetpower = false;
	ismpower = false;
}
}
