using UnityEngine;

/// <summary>
/// LevelFour's counterpart of HurdleManagment: lays the enemy cars and the props along the track,
/// each in a random lane.
/// </summary>
public class EnemyCarController : MonoBehaviour {

	public Transform[] cars;
	public Transform[] props;

	void Start () {
		CarSwap();
		PropsPosition();
	}

	/// <summary>
	/// Each car keeps its own z slot, spread evenly from -900 to 300, and gets lane -4, 0 or 4.
	/// </summary>
	public void CarSwap(){
		float step = 1200f / (cars.Length - 1);
		for(int i = 0; i < cars.Length; i++){
			cars[i].position = new Vector3(Random.Range(-1,2) * 4f, cars[i].position.y, -900f + i * step);
		}
	}

	/// <summary>
	/// The props fill the slots halfway between the cars.
	/// </summary>
	public void PropsPosition(){
		float step = 1200f / (cars.Length - 1);
		for(int i = 0; i < props.Length; i++){
			props[i].position = new Vector3(Random.Range(-1,2) * 4f, props[i].position.y, -900f + (i + 0.5f) * step);
		}
	}
}
