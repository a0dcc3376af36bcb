// Stand-in for the vehicle package (the RCC classes): plain components with the members that the game sets and calls.
// No vehicle physics, sound or camera work: the values are only held.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float minEngineSoundPitch, maxEngineSoundPitch, minEngineSoundVolume, maxEngineSoundVolume;
    public float maxGearShiftingSoundVolume, maxCrashSoundVolume, maxWindSoundVolume, maxBrakeSoundVolume;
    public bool effectKapali, ABS, ASR;
    // How the player steers: 0 on-screen buttons, 1 tilt, 2 steering wheel.
    public int controlType;
}

public class RCCUIController : MonoBehaviour
{
    public float input;
}

public class RCCCarCamera : MonoBehaviour
{
}

public class RCCCamManager : MonoBehaviour
{
    public int cameraCount = 3;
    public int cameraMode;

    public void ChangeCamera()
    {
        cameraMode = (cameraMode + 1) % cameraCount;
    }
}
