using UnityEngine;

public class LookAtScript : MonoBehaviour {
	public GameObject LookAtTarget;
	private GameObject target;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("mode") == 3) {
			gameObject.SetActive(false);
		}
		// LevelNo defaults to 1, so an unset key targets child 0; child n-1 is level n's target.
		target = LookAtTarget.transform.GetChild (PlayerPrefs.GetInt ("LevelNo", 1)-1).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (target.transform);
	}
}
