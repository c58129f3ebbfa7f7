/*
 * Runs a main menu that shows an exit panel, opens rating and store links, and then loads the
 * level selection scene after a play mode and a steering choice are picked, saving both in
 * PlayerPrefs; OnPlayMode must come before SelectSteer.
 */
using UnityEngine;

public class MainMenuControler : MonoBehaviour {

	public AudioClip audio;
	public GameObject Exit;
	public GameObject steerSelection;
	public GameObject Loading;

	/// <summary>
	/// Stays 0 if SelectSteer runs without OnPlayMode first.
	/// </summary>
	int mode = 0;

	void Awake(){
		ZAds.Instance.Create();
	}

	// Use this for initialization
	void Start () {
		// NeverSleep stops the screen from dimming or locking while this menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey stays true while the key is held, so the panel is re-enabled every frame.
		if (Input.GetKey (KeyCode.Escape))
		{
			Exit.SetActive(true);
		}
	}



	public void OnExit(){
		Exit.SetActive (true);
	}

	public void OnYes(){
		Application.Quit ();
	}

	public void OnRateUs(){
		Application.OpenURL (Z.ZSettings.Instance.GetRateUsLink ());
	}

	public void OnMoreApps(){
		Application.OpenURL (Z.ZSettings.Instance.GetMoreAppsLink ());
	}

	public void OnNo(){
		Exit.SetActive (false);
	}

	public void OnPlayMode(int no){
		mode = no;
		steerSelection.SetActive (true);
	}

	public void OnButtonSound(){
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (audio);
	}

	public void SelectSteer(int no){
		Loading.SetActive (true);
		// The scene that loads next can read the choices back under the keys "mode" and "tilt".
		PlayerPrefs.SetInt ("mode", mode);
		PlayerPrefs.SetInt ("tilt", no);
		steerSelection.SetActive (false);
		Application.LoadLevel ("LevelSelection");
	}
}
