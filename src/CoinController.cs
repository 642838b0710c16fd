/*
 * Places two coin groups and a power-up in random lanes, then keeps moving the second coin group
 * ahead of the chosen player. Start runs both placement methods and then picks the followed player
 * from PlayerAndWorldSelection.count. Update then calls CoinPositionManagementTwo every frame,
 * which compares coinset2's z with that player's z. CoinPositionManagement applies the same scheme
 * to coinset1 with other distances. MagnetCoinReposition puts fifteen coins back into a fixed
 * layout.
 */
using UnityEngine;

public class CoinController : MonoBehaviour {
	public GameObject coinset1;
	public GameObject coinset2;
	public GameObject playerone;
	public GameObject playertwo;
	public GameObject playerthree;
	public GameObject playerfour;
	public GameObject x2power;
	protected GameObject target;
	public GameObject[] mcoins;
	private bool isRepositioning;
	// Use this for initialization
	void Start () {
		StartingpositionCoin();
		X2PowerRandomPosition();
	
		// Only counts 0 through 3 map to a player; any other value leaves target unassigned, and
		// the per-frame distance check reads it.
		if (PlayerAndWorldSelection.count == 0) {
			target = playerone;
		} else if (PlayerAndWorldSelection.count == 1) {
			target = playertwo;
		} else if (PlayerAndWorldSelection.count == 2) {
			target = playerthree;
		} else if (PlayerAndWorldSelection.count == 3) {
			target = playerfour;
		}
	}
	
	// Update is called once per frame
	void Update () {
		CoinPositionManagementTwo();

	}
	public void X2PowerRandomPosition(){
		// Random.Range with integers excludes the upper bound, so rand is 1 to 5 and each case
		// below has an equal chance.
		int rand = Random.Range(1,6);
		switch (rand) {
		case 1: 
			//position right to -200
			x2power.transform.position = new Vector3(3f,-7f,-200f);
			break;
		case 2: 
			//position right to -590
			x2power.transform.position = new Vector3(3f,-7f,-590f);
			break;
		case 3: 
			//position middle to -450
			x2power.transform.position = new Vector3(0,-7f,-450f);
			break;
		case 4: 
			//position left to -50
			x2power.transform.position = new Vector3(-4f,-7f,-50f);
			break;
		case 5:
			//position right to 140
			x2power.transform.position = new Vector3(3f,-7f,140f);
			break;
			
		}
	}
	public void StartingpositionCoin(){
		// Picks one of three layouts, with rand from 1 to 3. coinset1's x follows the lane named
		// in each case. coinset2 sits at x 4 except in the right layout, where it moves to the
		// middle.
		int rand = Random.Range (1,4);
		switch (rand) {
		case 1:
			//left
			coinset1.transform.position = new Vector3 (-4f,-8.5f,-960f);
			coinset2.transform.position = new Vector3 (4f,-8f,-450f);
			break;
		case 2: 
			//middle
			coinset1.transform.position = new Vector3 (0,-8.5f,-960f);
			coinset2.transform.position = new Vector3 (4f,-8f,-450f);
			break;
		case 3: 
			//right
			coinset1.transform.position = new Vector3 (4f,-8.5f,-960f);
			coinset2.transform.position = new Vector3 (0,-8f,-450f);
			break;
			
		}
	}
	public void CoinPositionManagementTwo(){
		// Fires once the player is more than 200 units past coinset2 along z, and the group then
		// jumps 320 units forward in a random lane. Example: from the start z of -450, the check
		// passes when the player exceeds z -250, and the group moves to z -130.
		if (coinset2.transform.position.z+200f<target.transform.position.z && !isRepositioning) {
			isRepositioning = true;
			int rand = Random.Range (1,4);
			switch (rand) {
			case 1:
				//left
				coinset2.transform.position = new Vector3 (-4f,-8f,coinset2.transform.position.z+320f);
				break;
			case 2: 
				//middle
				coinset2.transform.position = new Vector3 (0f,-8f,coinset2.transform.position.z+320f);
				break;
			case 3: 
				//right
				coinset2.transform.position = new Vector3 (4f,-8f,coinset2.transform.position.z+320f);
				break;
				
			}
			isRepositioning = false;
		}

	}
	public void CoinPositionManagement(){
		
		// Same scheme for coinset1 with a 50-unit trigger and a 210-unit jump at y -8.5. Starting
		// at z -960, it moves to z -750 once the player passes z -910.
		if (coinset1.transform.position.z+50f<target.transform.position.z && !isRepositioning) {
			isRepositioning = true;
			int rand = Random.Range (1,4);
			switch (rand) {
			case 1:
					//left
				coinset1.transform.position = new Vector3 (-4f,-8.5f,coinset1.transform.position.z+210f);
				break;
			case 2: 
					//middle
				coinset1.transform.position = new Vector3 (0f,-8.5f,coinset1.transform.position.z+210f);
				break;
			case 3: 
					//right
				coinset1.transform.position = new Vector3 (4f,-8.5f,coinset1.transform.position.z+210f);
				break;
				
			}
			isRepositioning = false;
		}


		
	}
	/// <summary>
	/// Places fifteen coins in three lanes of five, so mcoins needs at least fifteen entries.
	/// Within each group the fifth entry sits between the first and second along z, for example
	/// -815 between -825 and -805.
	/// </summary>
	public void MagnetCoinReposition(){
		
		//set up in left side
		mcoins[0].transform.position = new Vector3 (-3f,-8.5f,-825f);
		mcoins[1].transform.position = new Vector3 (-3f,-8.5f,-805f);
		mcoins[2].transform.position = new Vector3 (-3f,-8.5f,-795f);
		mcoins[3].transform.position = new Vector3 (-3f,-8.5f,-785f);
		mcoins[4].transform.position = new Vector3 (-3f,-8.5f,-815f);
		
		//set up right side
		mcoins[5].transform.position = new Vector3 (4.45f,-8.5f,-713f);
		mcoins[6].transform.position = new Vector3 (4.45f,-8.5f,-693f);
		mcoins[7].transform.position = new Vector3 (4.45f,-8.5f,-683f);
		mcoins[8].transform.position = new Vector3 (4.45f,-8.5f,-673f);
		mcoins[9].transform.position = new Vector3 (4.45f,-8.5f,-703f);


		//set up middle side
		mcoins[10].transform.position = new Vector3 (0f,-8.5f,-94f);
		mcoins[11].transform.position = new Vector3 (0f,-8.5f,-74f);
		mcoins[12].transform.position = new Vector3 (0f,-8.5f,-64f);
		mcoins[13].transform.position = new Vector3 (0f,-8.5f,-54f);
		mcoins[14].transform.position = new Vector3 (0f,-8.5f,-84f);



	}
	
}
