/*
 * Level select screen. Start sets mode to 1 and hides the lock overlay (the first child) of each
 * unlocked level button. Picking an unlocked level swaps its sprite to a hover image and loads
 * GamePlay with that LevelNo.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour
{
    private int lastno;
    public GameObject Levels;
    public GameObject Loading;
    public AudioClip buttonaudio;
    public Sprite[] HoverImgs;
    private Sprite NormelImg;

    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        lastno = 0;
        PlayerPrefs.SetInt("mode", 1);
        int unlockno = PlayerPrefs.GetInt("UnlockLevels");
        NormelImg = Levels.transform.GetChild(0).gameObject.GetComponent<Image>().sprite;
        // GetInt returns 0 when UnlockLevels was never stored, so the first run unlocks level 1
        // and saves it.
        if (unlockno == 0)
        {
            unlockno = 1;
            PlayerPrefs.SetInt("UnlockLevels", 1);
        }
        for (int i = 0; i < unlockno; i++)
        {
            Levels.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
        }
         


    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnLevelSelect(int no) {
        // Locked buttons keep their overlay active, so clicking one does nothing.
        if (!Levels.transform.GetChild(no-1).GetChild(0).gameObject.activeInHierarchy)
        {
            Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
            // lastno holds a 1-based level number, or 0 when nothing is picked. After level 3,
            // lastno becomes child index 2, whose saved sprite is put back.
            if (lastno != 0){ 
	            lastno--;
            }

            Levels.transform.GetChild(lastno).gameObject.GetComponent<Image>().sprite = NormelImg;
            NormelImg = Levels.transform.GetChild(no - 1).gameObject.GetComponent<Image>().sprite;
            Levels.transform.GetChild(no-1).gameObject.GetComponent<Image>().sprite = HoverImgs[no - 1];
            lastno = no;
            OnPlay();
        }
    }
    public void OnPlay()
    {
        if (lastno != 0)
        {
            Loading.SetActive(true);
            Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
            PlayerPrefs.SetInt("LevelNo", lastno);
            // vehicleNo is reset to 0, so GamePlay's Awake activates trucks[0].
            PlayerPrefs.SetInt("vehicleNo", 0);
            
            Application.LoadLevel("GamePlay");
        }
    }
    public void OnBack(){
        Loading.SetActive(true);
        Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
        Application.LoadLevel("MainMenu");
    }
}
