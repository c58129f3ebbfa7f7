/*
 * Fills this Image's fillAmount each frame as a parking progress bar. Once it passes 0.9, it ends
 * the level or moves a multi-stop level on. Levels 4 and 9 show a passenger and finish six seconds
 * later. Levels 5, 10 and 6 first reveal the next target, freeze the bus and hide the bar, and
 * they finish on the second fill. OnComplete pauses the game, unlocks the next level and shows the
 * completion dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IncreaseSize : MonoBehaviour {
	public float speed;
	public GameObject compltDialog;
	public GameObject ParkingBar;
	public GameObject NextTarget;
	public GameObject NextTarget2;
    public GameObject Destination1;
    public GameObject Destination2;
    public GameObject Destination3;
	public GameObject RateUSDialog;
	public GameObject[] Passengers;
	public GameObject UI;

	private int levelno;
	private int unlockno;
	private bool flag;
	private bool objective;
	public float ActualScale;
	// Use this for initialization
	void Start () {
		flag = true;
		objective = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Image keeps fillAmount within 0 to 1. At 0.02 per frame, the 0.9 threshold is passed
		// after about 46 frames, so the time this takes depends on frame rate.
		GetComponent<Image>().fillAmount+= 0.02f;
		if (GetComponent<Image>().fillAmount > 0.9f && flag) {
			if(PlayerPrefs.GetInt("LevelNo") == 4 || PlayerPrefs.GetInt("LevelNo") == 9){
				Passengers[0].SetActive(true);
				StartCoroutine (Wait ());
			}else if(PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 10){
				// objective records that the first stop is done. flag stays false until OnEnable
				// runs again, which rearms the check for the second stop.
				if(objective){
					Passengers[2].SetActive(true);
					StartCoroutine (Wait ());
				}else{
					flag = false;
					NextTarget.SetActive(true);
					Destination2.SetActive(false);
					objective = true;
					Passengers [1].SetActive (true);
					// This looks the bus up by name and makes it kinematic so it stops moving
					// while the passenger boards.
					GameObject.Find ("china bus").GetComponent<Rigidbody> ().isKinematic = true;
					GetComponent<Image> ().enabled = false;
				}
			}else if(PlayerPrefs.GetInt("LevelNo") == 6){
				if(objective){
					Passengers[4].SetActive(true);
					flag = false;
					UI.SetActive(false);
					GetComponent<Image> ().enabled = false;
					StartCoroutine (Wait ());
				}else{
					flag = false;
					objective = true;
					Passengers[3].SetActive(true);
					GetComponent<Image>().enabled = false;
					NextTarget2.SetActive(true);
					Destination1.SetActive(false);
					GameObject.Find ("china bus").GetComponent<Rigidbody>().isKinematic = true;
				}
				
			}else{
				OnComplete ();
			}
		}
	}
	IEnumerator Wait()
	{
		UI.SetActive (false);
		GetComponent<Image> ().enabled = false;
		// This is scaled time, so a pause during the wait lengthens it.
		yield return new WaitForSeconds (6);
		OnComplete ();
	}
	void OnComplete(){
		flag = false;
		Time.timeScale = 0;
		levelno = PlayerPrefs.GetInt ("LevelNo");
		unlockno = PlayerPrefs.GetInt ("UnlockLevels");
		// Completing the highest unlocked level below 10 unlocks the next one.
		if (levelno == unlockno && levelno < 10) {
			PlayerPrefs.SetInt ("UnlockLevels", levelno + 1);
		}
		// The rate dialog appears only after levels 2, 5 and 8.
		if (levelno == 2  || levelno == 5 || levelno == 8) {
			RateUSDialog.SetActive (true);
		}
		compltDialog.SetActive (true);
		ParkingBar.SetActive (false);
	}
	void OnDisable(){
		// Emptying the bar on disable makes the next enable start filling from 0.
		GetComponent<Image>().fillAmount = 0;
	}
	void OnEnable(){
		flag = true;
		GetComponent<Image> ().enabled = true;
	}
}
