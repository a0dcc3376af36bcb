using UnityEngine;

/// <summary>
/// On each player car. GameController releases the car with oyunBaslar and hands it the control scheme.
/// </summary>
public class CarControl : MonoBehaviour
{
    public bool oyunBaslar;
    public int oynamaSekli;

    void Update()
    {
        // Until the game starts the car is held still.
        if (!oyunBaslar)
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }

    public void OynamaSekli()
    {
        GetComponent<RCCCarControllerV2>().controlType = oynamaSekli;
    }

    /// <summary>
    /// Puts the car back on its wheels where it stands, keeping its heading, and stops it.
    /// </summary>
    public void RepairNow()
    {
        transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
}
