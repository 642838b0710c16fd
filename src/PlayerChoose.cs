/*
 * At scene start, activates the one player object of four whose index matches the selection
 * screen's static count; a value outside 0 to 3 activates none.
 */
using UnityEngine;

public class PlayerChoose : MonoBehaviour {
	
	public GameObject playerone;
	
	public GameObject playertwo;
	
	public GameObject playerthree;
	
	public GameObject playerfour;
	

	// Use this for initialization
	void Start () {
	
		
		print("Count :" + PlayerAndWorldSelection.count);
		
		if (PlayerAndWorldSelection.count == 0) {
			playerone.SetActive(true);
			
		}
		else if (PlayerAndWorldSelection.count == 1) {
			playertwo.SetActive(true);
			
		}
		else if (PlayerAndWorldSelection.count == 2) {
			playerthree.SetActive(true);
			
		}
		else if (PlayerAndWorldSelection.count == 3) {
			playerfour.SetActive(true);
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
