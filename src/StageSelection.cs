using UnityEngine;
using UnityEngine.SceneManagement;
public class StageSelection : MonoBehaviour
{
    public GameObject Loading;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ModeSelect(int no)
    {
        Loading.SetActive(true);
        // The chosen mode is kept under "mode" for the scenes loaded after this one.
        PlayerPrefs.SetInt("mode", no);
        SceneManager.LoadScene("VehicleSelection");
    }
    public void OnBack()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("MainMenu");
    }
}
