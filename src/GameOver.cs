/*
 * Button handlers for the challenge-mode end screen. Each handler shows Loading and resets
 * timeScale before loading a scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	public AudioClip audio;
	public GameObject Loading;

	// Use this for initialization
	void Awake () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnHome(){
		Loading.SetActive(true);
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");
	}
	public void OnRestart(){
		Loading.SetActive(true);
		Time.timeScale = 1;
		Application.LoadLevel("ChallangeMode");
	}
	public void OnNext(){
		int levelno = PlayerPrefs.GetInt ("LevelNo");
		int unlockno = PlayerPrefs.GetInt ("UnlockLevels");
		// For example, LevelNo 3 with UnlockLevels 5 becomes 4. At 10, or when LevelNo equals
		// UnlockLevels, ChallangeMode reloads the same level.
		if (levelno < unlockno && levelno != 10) {
			PlayerPrefs.SetInt ("LevelNo", levelno + 1);
		} 
		Loading.SetActive(true);
		Time.timeScale = 1;
		Application.LoadLevel("ChallangeMode");

	}
	public void OnButtonSound(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(audio);
	}
}
