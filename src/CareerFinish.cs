using UnityEngine;

/// <summary>
/// On CareerFinishNokta: the player's car reaching it finishes the career level, once.
/// </summary>
public class CareerFinish : MonoBehaviour
{
    bool ulasti;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !ulasti)
        {
            ulasti = true;
            GameObject.Find("GameController").GetComponent<GameController>().CareerBitis();
        }
    }
}
