using UnityEngine;

/// <summary>
/// The main menu's choices. The game scene reads them in GameController.Awake; being static, they outlive the load.
/// </summary>
public class MenuController : MonoBehaviour
{
    public static string modeSec;
    public static int carNumber;
    public static int careerLevel;
    public static int parkingLevel;
}
