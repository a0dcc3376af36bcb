using UnityEngine;

/// <summary>
/// A parking target: its slot in GameController.hepsineGirdi is 1 while the player's car stands in it.
/// </summary>
public class ParkHedef : MonoBehaviour
{
    public int hedefNo;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            GameController.hepsineGirdi[hedefNo] = 1;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            GameController.hepsineGirdi[hedefNo] = 0;
        }
    }
}
