/*
 * Vehicle picker over the four children of vehicle. OnNext and OnPrevious wrap no within 0 to 3,
 * show the new child and hide the one before it. OnSelect saves vehicleNo and loads LevelSelection
 * when mode is 1, otherwise GamePlayFree.
 */
using UnityEngine;

public class MyVehicleController : MonoBehaviour {
	public AudioClip audio;
	public GameObject[] vehicles;
	private int no;
	public GameObject vehicle;
	public GameObject loading;
	// Use this for initialization
	void Awake () {
		
	}
	void Start () {
		no = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnButtonSound(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(audio);
	}
	public void OnNext(){
		if (no == 3) {
			no = 0;
		} else {
			no ++;
		}
		vehicle.transform.GetChild(no).gameObject.SetActive(true);
		// When no has wrapped from 3 to 0, the vehicle shown before was child 3.
		if(no -1 >= 0) {
			vehicle.transform.GetChild(no-1).gameObject.SetActive(false);
		} else {
			vehicle.transform.GetChild(3).gameObject.SetActive(false);
		}
		
	}
	public void OnPrevious(){
		if (no == 0) {
			no = 3;
		} else {
			no --;
		}
		vehicle.transform.GetChild(no).gameObject.SetActive(true);
		// When no has wrapped from 0 to 3, the vehicle shown before was child 0.
		if (no +1 <= 3) {
			vehicle.transform.GetChild(no+1).gameObject.SetActive(false);
		}else {
			vehicle.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	public void OnSelect(){
		if (no == -1) {
			no ++;
		}
		vehicle.transform.GetChild(no).gameObject.SetActive(false);
		loading.SetActive(true);
		PlayerPrefs.SetInt ("vehicleNo", no);

		if (PlayerPrefs.GetInt ("mode") == 1) {
			Application.LoadLevel ("LevelSelection");
		}else{
			Application.LoadLevel ("GamePlayFree");
		}

	}
	public void OnBack(){
		
		vehicle.transform.GetChild(no).gameObject.SetActive(false);
		loading.SetActive(true);
		Application.LoadLevel("StageSelection");
}
}
