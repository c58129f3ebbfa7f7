using UnityEngine;

public class MapCanvasController : MonoBehaviour {
	public Transform playerTransform;

	// LateUpdate is called once per frame, after the player has moved
	void LateUpdate () {
		// Keeps its own height and takes the player's x and z, so the map follows the truck.
		transform.position = new Vector3 (playerTransform.position.x, transform.position.y, playerTransform.position.z);
	}
}
