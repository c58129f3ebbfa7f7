/*
 * Each frame, sets the static wheelHit to true only when all four wheel colliders touch ground
 * tagged "parking", so other scripts such as ParkingScript can read it.
 */
using UnityEngine;

public class CheckWheelCollision : MonoBehaviour {
	public WheelCollider FL;
	public WheelCollider FR;
	public WheelCollider BL;
	public WheelCollider BR;

	private bool IsWheelHit;

	public static bool wheelHit;

	private WheelHit hit;

	// Use this for initialization
	void Start () {
		IsWheelHit = false;
		wheelHit = false;
	}
	
	// Update is called once per frame
	void Update () {
		IsWheelHit = FL.GetGroundHit(out hit) && hit.collider.gameObject.tag == "parking";
		// The &= operator does not short-circuit, so every wheel is queried each frame, and hit
		// ends up holding the back-right wheel's contact, which the tag check below tests.
		IsWheelHit &= FR.GetGroundHit(out hit) && hit.collider.gameObject.tag == "parking";
		IsWheelHit &= BL.GetGroundHit(out hit) && hit.collider.gameObject.tag == "parking";
		IsWheelHit &= BR.GetGroundHit(out hit) ;
		wheelHit = IsWheelHit;
		if(IsWheelHit){
			if(hit.collider.gameObject.tag == "parking"){
				wheelHit = true;
			}else{
				wheelHit = false;
			}
		}else{
			wheelHit = false;
		}
	}
}
