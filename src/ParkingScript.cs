using UnityEngine;

public class ParkingScript : MonoBehaviour {
	public GameObject parkingImg;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the parking marker only while CheckWheelCollision reports "parking" ground;
		// updated every frame.
		if (CheckWheelCollision.wheelHit) {
			parkingImg.SetActive (true);
		} else {
			parkingImg.SetActive (false);
		}
	}
}
