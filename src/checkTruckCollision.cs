/*
 * Counts the truck's collisions down from 15 and shows the count as total/15; once it runs out, it
 * pauses the game and shows the fail screen. It shows the parking image while the truck is inside
 * a trigger tagged destination.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkTruckCollision : MonoBehaviour
{
    public GameObject GameFail;
    public Text life;
    public GameObject parkingImg;
    public static bool destination;
    private int total;
    // Start is called before the first frame update
    void Start()
    {
        total = 15;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter(Collision other)
    {
        // The check runs before the decrement, so the fifteenth hit pauses the game and the label
        // reads 0/15.
        if (total == 1)
        {
            Time.timeScale = 0;
            GameFail.SetActive(true);
        }
        total--;
        life.text = total.ToString() + "/15";
        print("hitted");
    }

    void OnTriggerEnter(Collider other)
    {
        print(other.gameObject.name+string.Empty+other.tag);
            if (other.gameObject.tag == "destination")
            {
                print(other.gameObject.name+"<=>"+other.tag);
                parkingImg.SetActive(false);
                parkingImg.SetActive(true);
            }
        
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "destination")
        {
            parkingImg.SetActive(false);
        }
    }
}
