/*
 * Runs a text-driven console session of the game: each input line is handed to Komut, which either
 * loads a scene, advances fixed 1/60 s frames of PlayerLoop, presses a GameController method or
 * feeds the car velocity, roll and trigger events, and then answers with Durum's report of the
 * screen, car, audio and saved values. The static constructor registers the builder for each build
 * index before any command runs. Ui, Resim and Yazi add objects to ekran, the list Durum walks,
 * and each scene build clears it. A mode command sets MenuController's static choices first, so
 * GameController can read them when the new scene wakes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: it builds the scenes that the editor would hold, runs the frames and takes typed commands, one a line.
/// </summary>
public static class Program
{
    /// <summary>
    /// Frame step in seconds; wait turns seconds into a frame count with it, e.g. wait 1.5 gives
    /// Math.Round(1.5 / 0.01667) = 90 frames.
    /// </summary>
    const float kare = 1 / 60f;
    /// <summary>
    /// The objects Durum reports, in creation order; it holds only the current scene's UI because
    /// each builder clears it.
    /// </summary>
    static List<GameObject> ekran = new List<GameObject>();

    /// <summary>
    /// EndOfFrame calls scenes[index] for the index given to Application.LoadLevel, so an index
    /// with no entry here fails with a KeyNotFoundException that Komut turns into a "cannot do"
    /// reply.
    /// </summary>
    static Program()
    {
        // The menu scene builds no objects; clearing ekran drops the previous game's UI, and Durum
        // reports level 0 without reading it.
        PlayerLoop.scenes[0] = () => ekran.Clear();
        PlayerLoop.scenes[1] = OyunSahnesi;
    }

    static void Main()
    {
        string satir;
        // ReadLine returns null at end of input, which ends the session.
        while ((satir = Console.ReadLine()) != null)
        {
            Console.WriteLine(Komut(satir));
        }
    }

    static GameObject Obje(string ad, Transform parent = null, bool aktif = true)
    {
        // The GameObject constructor already adds the object to the loaded scene; a parent made
        // inactive here hides all its children through activeInHierarchy.
        GameObject g = new GameObject(ad);
        g.transform.parent = parent;
        g.SetActive(aktif);
        return g;
    }

    // What the screen shows: menus and panels by name, texts with what they say, images that are on.
    static GameObject Ui(string ad, Transform parent = null, bool aktif = true)
    {
        GameObject g = Obje(ad, parent, aktif);
        ekran.Add(g);
        return g;
    }

    static Image Resim(string ad, bool acik = true, Transform parent = null)
    {
        // Durum lists an image object only while the Image is enabled, so images made with acik
        // false stay out of the report until the game enables them.
        Image i = Ui(ad, parent).AddComponent<Image>();
        i.enabled = acik;
        return i;
    }

    static Text Yazi(string ad, Transform parent = null)
    {
        // A text object is listed only while its Text is enabled and not empty, and then with what
        // it says.
        return Ui(ad, parent).AddComponent<Text>();
    }

    // Prefabs are assets, not part of the scene.
    static Transform Araba(string ad)
    {
        // The Player tag is copied to each clone, which is how Oyuncu finds the spawned car.
        GameObject g = Obje(ad);
        g.tag = "Player";
        g.AddComponent<Rigidbody>();
        g.AddComponent<Collider>();
        g.AddComponent<RCCCarControllerV2>();
        g.AddComponent<CarControl>();
        // Taking the prefab out of the scene keeps Find, FindGameObjectWithTag and the frames from
        // ever seeing it; only the clones Instantiate makes join the scene.
        PlayerLoop.scene.Remove(g);
        return g.transform;
    }

    static void OyunSahnesi()
    {
        // The builder runs inside EndOfFrame right after PlayerLoop.scene was cleared, so ekran is
        // reset here to match.
        ekran.Clear();
        GameObject oyun = Obje("GameController");
        oyun.AddComponent<AudioSource>();
        GameController gc = oyun.AddComponent<GameController>();
        // The names carry the array index, so the reported car name shows which entry was picked,
        // e.g. mode Drift 1 gives DriftCar1(Clone) in the tests.
        gc.cars = new[] { Araba("Car0"), Araba("Car1"), Araba("Car2") };
        gc.driftCars = new[] { Araba("DriftCar0"), Araba("DriftCar1") };
        gc.arabaUretmeNoktasi = Enumerable.Range(0, 8).Select(i => Obje("Spawn" + i).transform).ToArray();
        for (int i = 0; i < gc.arabaUretmeNoktasi.Length; i++)
        {
            // Every spawn point gets its own place, e.g. i = 3 gives (120, 0, 40) facing yaw 135,
            // so a car's position tells which point it used.
            gc.arabaUretmeNoktasi[i].position = new Vector3(i * 40, 0, i % 2 * 40);
            gc.arabaUretmeNoktasi[i].rotation = Quaternion.Euler(0, i * 45, 0);
        }
        // A named clip only; PlayOneShot plays nothing.
        gc.geriSayim = new AudioClip { name = "GeriSayim" };
        gc.selectColor = new Color(1, 0.8f, 0);
        gc.nonSelectColor = new Color(1, 1, 1);
        gc.careerRedColor = Color.red;

        gc.trafficAcilis = Ui("trafficAcilis");
        gc.button = Ui("ButtonPanel");
        gc.tilt = Ui("TiltPanel");
        gc.steer = Ui("SteerPanel");
        // The wheel image starts off under SteerPanel, so it shows only once it is enabled and its
        // panel is active.
        gc.direksiyon = Resim("direksiyon", false, gc.steer.transform);
        gc.reklamGosterText = Yazi("reklamGosterText");
        gc.driftScoreText = Yazi("driftScoreText");
        // Disabled at first, so Durum leaves the drift score out of the report.
        gc.driftScoreText.enabled = false;
        gc.ucIkiBirGo = Yazi("ucIkiBirGo");
        gc.yildiz = new[] { Resim("yildiz0", false), Resim("yildiz1", false), Resim("yildiz2", false) };
        gc.parkingYesil = new[] { Ui("parkingYesil0", null, false), Ui("parkingYesil1", null, false), Ui("parkingYesil2", null, false) };

        // While pauseMenu is inactive, its child images are inactive in the hierarchy and absent
        // from the report.
        gc.pauseMenu = Ui("pauseMenu", null, false);
        Transform pause = gc.pauseMenu.transform;
        gc.buttonImage = Resim("buttonImage", true, pause);
        gc.tiltImage = Resim("tiltImage", true, pause);
        gc.steerImage = Resim("steerImage", true, pause);
        gc.musicChechImage = Resim("musicChechImage", true, pause);
        gc.effectChechImage = Resim("effectChechImage", true, pause);
        gc.absAcikKapali = Resim("absAcikKapali", true, pause);
        gc.asrAcikKapali = Resim("asrAcikKapali", true, pause);
        gc.gameOverMenu = Ui("gameOverMenu", null, false);
        gc.careerMenu = Ui("careerMenu", null, false);
        gc.careerTimeKalan = Yazi("careerTimeKalan", gc.careerMenu.transform);
        gc.careerKazanilanPara = Yazi("careerKazanilanPara", gc.careerMenu.transform);
        gc.parkFinishMenu = Ui("parkFinishMenu", null, false);
        gc.parkKalanZaman = Yazi("parkKalanZaman", gc.parkFinishMenu.transform);
        gc.parkKazanilanPara = Yazi("parkKazanilanPara", gc.parkFinishMenu.transform);

        // Each level root holds, at places of its own, the career start and finish, the parking spawn point and
        // the four parking targets. Only the active level's objects are found by name.
        gc.levelAc = new GameObject[25];
        // 25 levels, indices 0 to 24, all inactive at first. Level 3 has its start at (300, 0, 0),
        // its finish at (330, 5, 400), the parking spawn at (300, 0, -50) and targets at x 300,
        // 306, 312 and 318.
        for (int i = 0; i < gc.levelAc.Length; i++)
        {
            Transform level = Obje("Level" + i, null, false).transform;
            gc.levelAc[i] = level.gameObject;
            Obje("CareerBaslangic", level).transform.position = new Vector3(i * 100, 0, 0);
            Obje("CareerFinishNokta", level).AddComponent<CareerFinish>().transform.position = new Vector3(i * 100 + 30, 5, 400);
            Obje("UretmeNoktasi", level).transform.position = new Vector3(i * 100, 0, -50);
            for (int n = 0; n < 4; n++)
            {
                ParkHedef hedef = Obje("ParkHedef" + n, level).AddComponent<ParkHedef>();
                // hedefNo equals the digit in the object's name, so "enter N" reaches the target
                // that writes slot N.
                hedef.hedefNo = n;
                hedef.transform.position = new Vector3(i * 100 + n * 6, 0, -20);
            }
        }

        // While found active, YolGosterici's rotation is added to the report as the arrow.
        Ui("YolGosterici");
        Ui("TrafficCarsContainer");
        Obje("Sound").AddComponent<AudioSource>();
        Obje("Gaz").AddComponent<RCCUIController>();
        GameObject kamera = Obje("Main Camera");
        kamera.tag = "MainCamera";
        kamera.AddComponent<RCCCarCamera>();
        kamera.AddComponent<RCCCamManager>();
    }

    /// <summary>
    /// Invariant culture means "0.5" parses the same way on any machine; any other format throws
    /// and is reported.
    /// </summary>
    static float Sayi(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// The first active Player-tagged object is the spawned clone. In the menu it is null, so
    /// drive, roll, enter and finish fail there with a "cannot do" reply.
    /// </summary>
    static GameObject Oyuncu() => GameObject.FindGameObjectWithTag("Player");

    /// <summary>
    /// Runs one typed command and returns what the screen and the game then show.
    /// </summary>
    public static string Komut(string satir)
    {
        // A blank line leaves p empty, so FirstOrDefault gives null and the default case prints
        // the usage.
        string[] p = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (p.FirstOrDefault())
            {
                case "mode":
                    // The main menu's part: its choices, then the game scene.
                    MenuController.modeSec = p[1];
                    // Car and level default to 0, and tokens after the fourth are ignored; a level
                    // is kept only for Career and Parking.
                    MenuController.carNumber = p.Length > 2 ? int.Parse(p[2]) : 0;
                    int level = p.Length > 3 ? int.Parse(p[3]) : 0;
                    if (p[1] == "Career")
                    {
                        MenuController.careerLevel = level;
                    }
                    else if (p[1] == "Parking")
                    {
                        MenuController.parkingLevel = level;
                    }
                    Application.LoadLevel(1);
                    // The load happens right here: the scene is rebuilt and Awake runs, but no
                    // frame passes, so Start and Update wait for the next wait or drive.
                    PlayerLoop.EndOfFrame();
                    break;
                case "wait":
                    // Negative or tiny values give zero frames. Frame scales each step by
                    // Time.timeScale, so at time scale 0 the frames run without game time passing.
                    for (int i = (int)Math.Round(Sayi(p[1]) / kare); i > 0; i--)
                    {
                        PlayerLoop.Frame(kare);
                    }
                    break;
                case "press":
                    // A UI button's OnClick, handled within a frame.
                    MethodInfo m = typeof(GameController).GetMethod(p[1]);
                    // GetMethod sees public methods only, so an unknown name leaves m null and
                    // fails. A third token is passed as an int argument. DoNotWrapExceptions makes
                    // the reply show the method's own exception message.
                    m.Invoke(GameObject.Find("GameController").GetComponent<GameController>(), BindingFlags.DoNotWrapExceptions, null, p.Length > 2 ? new object[] { int.Parse(p[2]) } : null, null);
                    // Lets a button that loads a level, such as restart, next or main menu, take
                    // effect before the reply, again without running a frame.
                    PlayerLoop.EndOfFrame();
                    break;
                case "drive":
                    // Nothing moves the car by its velocity; the frame only lets scripts read it,
                    // and CarControl.Update zeroes it while the car is held.
                    Oyuncu().GetComponent<Rigidbody>().velocity = new Vector3(Sayi(p[1]), 0, Sayi(p[2]));
                    PlayerLoop.Frame(kare);
                    break;
                case "roll":
                    Transform t = Oyuncu().transform;
                    // Keeps the heading, sets x to 0 and tilts about z; no frame runs.
                    t.rotation = Quaternion.Euler(0, t.rotation.eulerAngles.y, Sayi(p[1]));
                    break;
                case "enter":
                case "leave":
                    // What the physics engine would send as the car's collider enters or leaves a trigger.
                    GameObject.Find("ParkHedef" + int.Parse(p[1])).SendMessage(p[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Oyuncu().GetComponent<Collider>());
                    PlayerLoop.Frame(kare);
                    break;
                case "finish":
                    // CareerFinish ignores every call after its first, so a repeated finish
                    // changes nothing.
                    GameObject.Find("CareerFinishNokta").SendMessage("OnTriggerEnter", Oyuncu().GetComponent<Collider>());
                    PlayerLoop.Frame(kare);
                    break;
                default:
                    return "commands: mode NAME [CAR] [LEVEL], wait SECONDS, press METHOD [NUMBER], drive X Z, roll DEGREES, enter N, leave N, finish";
            }
            return Durum();
        }
        catch (Exception e)
        {
            // Every failure, including one from Durum, is turned into a one-line reply instead of
            // ending the session.
            return "cannot do '" + satir.Trim() + "': " + e.Message;
        }
    }

    static string Durum()
    {
        // Level 0 has no car or camera, so the report below could not be built.
        if (Application.loadedLevel == 0)
        {
            return "main menu";
        }
        List<string> goster = new List<string>();
        foreach (GameObject g in ekran.Where(g => g.activeInHierarchy))
        {
            Text yazi = g.GetComponent<Text>();
            Image resim = g.GetComponent<Image>();
            // The Color equality check compares fields, so only exact (1, 0, 0, 1) is marked red.
            if (yazi != null && yazi.enabled && yazi.text != string.Empty)
            {
                goster.Add(g.name + "=\"" + yazi.text + "\"" + (yazi.color.Equals(Color.red) ? "(red)" : ""));
            }
            else if (yazi == null && (resim == null || resim.enabled))
            {
                goster.Add(g.name);
            }
        }
        // The car, the camera and Sound must all exist here; if one is missing, the exception
        // makes Komut answer with "cannot do".
        GameObject araba = Oyuncu();
        RCCCarControllerV2 rcc = araba.GetComponent<RCCCarControllerV2>();
        RCCCamManager kamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCamManager>();
        GameObject ok = GameObject.Find("YolGosterici");
        return "shown: " + string.Join(" ", goster) + (ok == null ? "" : ", arrow rotation " + ok.transform.rotation.eulerAngles) + "\n"
            + "car: " + araba.name + " at " + araba.transform.position + " rotation " + araba.transform.rotation.eulerAngles
            + " velocity " + araba.GetComponent<Rigidbody>().velocity + (araba.GetComponent<CarControl>().oyunBaslar ? " released" : " held")
            + ", effects " + (rcc.effectKapali ? "off" : "on") + " (engine pitch " + rcc.maxEngineSoundPitch + "), ABS " + rcc.ABS + ", ASR " + rcc.ASR + ", controls " + rcc.controlType + "\n"
            + "music " + GameObject.Find("Sound").GetComponent<AudioSource>().volume + ", listener " + AudioListener.volume + ", time scale " + Time.timeScale
            + ", camera view " + kamera.cameraMode + (kamera.GetComponent<RCCCarCamera>().enabled ? "" : " (still)")
            + ", ads loaded " + GoogleMobileAd.interstitialsLoaded + " shown " + GoogleMobileAd.interstitialsShown + "\n"
            + "prefs: " + string.Join(" ", ObscuredPrefs.values.Select(k => k.Key + "=" + k.Value));
    }
}
