/*
 * Sets up the gameplay scene and handles its UI buttons. Awake activates the truck chosen by
 * vehicleNo, shows the steer buttons when tilt is 2, and gives the vehicle's transform to the map
 * canvas. Start then places the vehicle at the start point for LevelNo and activates that level's
 * parking point. The pause, resume and scene-change handlers drive Time.timeScale, and every scene
 * load first sets it back to 1 so a pause does not carry into the next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

    public GameObject StartPosition;
    public GameObject ParkingPoint;
    private int levelNo;
    private GameObject vehicle;
    public GameObject[] trucks;
    public GameObject PauseDialog;
    public GameObject SteerButtonL;
    public GameObject SteerButtonR;
    public GameObject steerWheel;
    public GameObject rateDialog;
    public GameObject Loading;
    public GameObject UI;
    private int state;


    void Awake() {
        int vehicleno = PlayerPrefs.GetInt("vehicleNo");
        print(vehicleno);
        // vehicleNo reads 0 when it was never stored, so the first truck is used; trucks needs an
        // entry for every stored value.
        vehicle = trucks[vehicleno ];
        vehicle.SetActive(true);
        if(PlayerPrefs.GetInt("tilt") == 2){
            SteerButtonL.GetComponent<Image>().enabled = true;
            SteerButtonR.GetComponent<Image>().enabled = true;
        }
        FindObjectOfType<MapCanvasController>().playerTransform = vehicle.transform;

    }
    // Use this for initialization
    void Start() {
        state = 0;
        // LevelNo is 1-based and defaults to 1, as in LookAtScript, since SetLevel uses LevelNo
        // minus one as a child index.
        levelNo = PlayerPrefs.GetInt("LevelNo", 1);
        print("L" +levelNo);
        SetLevel();
    }

    // Update is called once per frame
    void Update() {

    }

    IEnumerator off()
    {
        // WaitForSeconds runs on scaled time, so hiding the UI is delayed for as long as the game
        // is paused.
        yield return new WaitForSeconds(1);
        UI.SetActive(false);
    }

    void SetLevel() {
        if(levelNo == 3){
            StartCoroutine(off());
        }
        // For level 3, child 2 is used, both here and for ParkingPoint, so StartPosition and
        // ParkingPoint each need one child per level, in level order.
        vehicle.transform.position = StartPosition.transform.GetChild(levelNo-1).transform.position;
        vehicle.transform.rotation = StartPosition.transform.GetChild(levelNo-1).transform.rotation;
        ParkingPoint.transform.GetChild(levelNo-1).gameObject.SetActive(true);
    }
    public void OnReview() {
        Application.OpenURL(Z.ZSettings.Instance.GetRateUsLink());
        rateDialog.SetActive(false);
    }
    public void OnNoReview() {
        rateDialog.SetActive(false);
    }

    public void OnPause() {
        // A timeScale of 0 freezes physics and scaled-time coroutines until Onresume sets it back
        // to 1.
        Time.timeScale = 0;
        PauseDialog.SetActive(true);
    }
    public void Onresume() {
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
    }
    public void OnRestart() {
        Loading.SetActive(true);
        Time.timeScale = 1;
        Application.LoadLevel("GamePlay");
    }
    public void OnRestartfree() {
        Loading.SetActive(true);
        Time.timeScale = 1;
        Application.LoadLevel("GamePlayFree");
    }
    public void OnHome() {
        Loading.SetActive(true);
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }
    public void ButtonSound(AudioClip clip) {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clip);
    }
    /// <summary>
    /// Moves LevelNo on, only below the unlocked count and never past 10, then reloads GamePlay.
    /// </summary>
    public void OnNext() {
        int levelno = PlayerPrefs.GetInt("LevelNo");
        // For example, LevelNo 4 with UnlockLevels 4 stays at 4, so GamePlay reloads the same
        // level.
        if (levelno < PlayerPrefs.GetInt("UnlockLevels") && levelno != 10) {
            PlayerPrefs.SetInt("LevelNo", levelno + 1);
        }
        Loading.SetActive(true);
        Time.timeScale = 1;
        Application.LoadLevel("GamePlay");
    }
    public void ChangeCameraArrow() {
        // state cycles 0, 1, 2, 0. Only state 0 shows child 1 and hides child 0; states 1 and 2
        // show child 0. So the first press switches to child 1, and the next two presses both show
        // child 0.
        if(state == 0)
        {
            vehicle.transform.GetChild(0).gameObject.SetActive(false);
            vehicle.transform.GetChild(1).gameObject.SetActive(true);
        }
        if(state >= 1)
        {
            vehicle.transform.GetChild(0).gameObject.SetActive(true);
            vehicle.transform.GetChild(1).gameObject.SetActive(false);
        }
        
        if (state == 0)
        {
            state = 1;
        }else if(state == 1)
        {
            state = 2;
        }else
        {
            state = 0;
        }
        
    }
 }
