/*
 * Plays the game through Program.Komut the way a host user would, and then checks the scene
 * objects, GameController fields and saved values. All of this state is static (loaded scene,
 * prefs, menu choices, time scale, ad counters), so the assembly attribute makes the tests run one
 * at a time. Each test opens a scene with a mode command, which rebuilds the scene, and the
 * constructor clears the saved values and ad counts. The helpers look objects up again at each
 * use, so they follow the scene through reloads.
 */
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the example's commands, as a player would from the host.
public class GameTests
{
    public GameTests()
    {
        // xUnit builds a new instance for each test, so every test starts with no saved coins,
        // levels or settings and zero ad counts.
        ObscuredPrefs.values.Clear();
        GoogleMobileAd.interstitialsLoaded = 0;
        GoogleMobileAd.interstitialsShown = 0;
    }

    static void Run(params string[] komutlar)
    {
        foreach (string k in komutlar)
        {
            // Komut begins its reply with "cannot do" when a command throws, so a failing command
            // fails the test at that point.
            Assert.DoesNotContain("cannot", Program.Komut(k));
        }
    }

    /// <summary>
    /// Looked up on every use, so after a restart or a new mode it is the new clone.
    /// </summary>
    static GameObject Car => GameObject.FindGameObjectWithTag("Player");
    static GameController Oyun => GameObject.Find("GameController").GetComponent<GameController>();
    static RCCCarControllerV2 Rcc => Car.GetComponent<RCCCarControllerV2>();
    static float Para => ObscuredPrefs.GetFloat("ToplamPara");
    static bool Acik(string ad) => GameObject.Find(ad) != null;
    static string Yazi(string ad) => GameObject.Find(ad).GetComponent<Text>().text;
    /// <summary>
    /// Counts the star images that are enabled, whether or not the menu holding them is on.
    /// </summary>
    static int Yildiz => Oyun.yildiz.Count(y => y.enabled);
    /// <summary>
    /// The car's position must equal one of the first count spawn points exactly, since spawning
    /// copies the point's position.
    /// </summary>
    static bool SpawnedAtOneOf(int count) => Enumerable.Range(0, count).Any(i => GameObject.Find("Spawn" + i).transform.position.Equals(Car.transform.position));

    // The finish menu shows the seconds left and 500 for each, adds them to the coins, lights three stars and saves
    // them with the next level open; its next button loads that level.
    static void FinishMenuPays(string menu, string zaman, string para, int kalan, string mod, int level)
    {
        Assert.True(Acik(menu));
        Assert.Equal(kalan, int.Parse(Yazi(zaman)));
        // The coin text shows the whole part of the saved total.
        Assert.Equal((int)Para, int.Parse(Yazi(para)));
        // Allows the total up to 500 above the pay, e.g. with 22 s left the pay is 11000 and the
        // total can be 11000 to 11500.
        Assert.InRange(Para, kalan * 500, kalan * 500 + 500);
        Assert.Equal(3, Yildiz);
        // The mode's Ac key holds the next level's index, e.g. 4 after Career level 3.
        Assert.Equal(level + 1, ObscuredPrefs.GetInt(mod + "Ac"));
        Assert.Equal(3, ObscuredPrefs.GetInt(mod + "Yildiz" + level));
        Run("press " + mod + "Next", "wait 0.1");
        // Next must make the following level's root active and the current one inactive.
        Assert.True(Acik("Level" + (level + 1)) && !Acik("Level" + level));
    }

    [Fact]
    public void FreeDriveSpawnsTheChosenCarAndPaysTwoPerSecond()
    {
        // wait 5 is 300 frames at 1/60 s, so two coins per second give 10; the narrow range allows
        // for float rounding in the frame times.
        Run("mode Free 1", "wait 5", "press PauseMenu");
        Assert.Equal("Car1(Clone)", Car.name);
        Assert.True(SpawnedAtOneOf(8));
        Assert.False(Acik("TrafficCarsContainer") || Acik("trafficAcilis"));
        Assert.True(Car.GetComponent<CarControl>().oyunBaslar);
        Assert.InRange(Para, 9.9f, 10.1f);

        // With no car number, car 0 is used; the second mode reloads the scene within the same
        // test.
        Run("mode Free", "wait 1");
        Assert.Equal("Car0(Clone)", Car.name);
        Assert.True(Car.GetComponent<CarControl>().oyunBaslar);
    }

    [Fact]
    public void TrafficKeepsTheTrafficOnAndPaysTwoPerSecond()
    {
        Run("mode Traffic 2", "wait 3", "press PauseMenu");
        Assert.Equal("Car2(Clone)", Car.name);
        // Traffic spawns at one of the first five points only, against all eight in free drive.
        Assert.True(SpawnedAtOneOf(5));
        Assert.True(Acik("TrafficCarsContainer") && Acik("trafficAcilis"));
        Assert.InRange(Para, 5.9f, 6.1f);
    }

    [Fact]
    public void DriftScoresSidewaysFramesOnly()
    {
        Run("mode Drift 1", "wait 0.1");
        Assert.Equal("DriftCar1(Clone)", Car.name);
        // yan is the car's right side and ileri its front, both from its rotation, so the first
        // drive is purely sideways and the second purely forward.
        Vector3 yan = Car.transform.right, ileri = Car.transform.rotation * new Vector3(0, 0, 1);
        Run(FormattableString.Invariant($"drive {yan.x * 5} {yan.z * 5}"), "wait 1");
        // The drive command runs one frame and wait 1 runs 60, and each sideways frame scores one
        // point: 61.
        Assert.Equal("61", Yazi("driftScoreText"));
        Run(FormattableString.Invariant($"drive {ileri.x * 20} {ileri.z * 20}"), "wait 1", "press PauseMenu");
        Assert.Equal("61", Yazi("driftScoreText"));
        // Pausing pays two coins per drift point: 61 × 2 = 122.
        Assert.Equal(122, Para);
    }

    [Fact]
    public void DriftPausesPayOnlyWhatWasEarnedSinceTheLastPause()
    {
        Run("mode Drift 0", "wait 0.1");
        foreach (int skor in new[] { 100, 150, 200 })
        {
            float once = Para;
            Oyun.driftPara = skor;
            Run("press PauseMenu", "press ResumeMenu");
            // The first pause pays 100 × 2 = 200. After that only the 50 points gained since the
            // last pause are paid, 50 × 2 = 100 each time.
            Assert.Equal(skor == 100 ? 200 : 100, Para - once);
        }
    }

    [Fact]
    public void CareerLevelCountsDownAndPaysForTheSecondsLeft()
    {
        Run("mode Career 0 3");
        Assert.True(Acik("Level3"));
        // The car stands at the loaded level's start right after the load, before any frame has
        // passed.
        Assert.Equal(GameObject.Find("CareerBaslangic").transform.position, Car.transform.position);
        Run("wait 1.5");
        Assert.Equal("2", Yazi("ucIkiBirGo"));
        Run("wait 0.5", "drive 0 5");
        Assert.Equal("1", Yazi("ucIkiBirGo"));
        // At the count of 1 the car is still held, so the velocity set by drive is zeroed within
        // that same frame.
        Assert.Equal(Vector3.zero, Car.GetComponent<Rigidbody>().velocity);
        Run("wait 0.4");
        Assert.Equal("GO!", Yazi("ucIkiBirGo"));
        Run("wait 1.5");
        // 1.5 s after GO! the timer shows 31.
        Assert.Equal("31", Yazi("reklamGosterText"));
        Transform ok = GameObject.Find("YolGosterici").transform;
        Vector3 d = GameObject.Find("CareerFinishNokta").transform.position - ok.position;
        // The arrow's heading must be atan2(dx, dz) in degrees toward the finish, the same yaw
        // Transform.LookAt gives, to two decimal places.
        Assert.Equal(Math.Atan2(d.x, d.z) * 180 / Math.PI, ok.rotation.eulerAngles.y, 2);

        // The second finish is ignored; with 22 s left the menu pays 22 × 500 = 11000.
        Run("wait 9", "finish", "finish");
        FinishMenuPays("careerMenu", "careerTimeKalan", "careerKazanilanPara", 22, "Career", 3);

        // There is no level after the last: next plays it again.
        Run("mode Career 0 24", "wait 3", "finish", "press CareerNext", "wait 0.1");
        Assert.True(Acik("Level24"));
    }

    [Fact]
    public void ParkingLevelOpensTheFinishMenuAfterAllFourTargetsAreHeld()
    {
        Run("mode Parking 1 2");
        Assert.True(Acik("Level2"));
        // Although car 1 was chosen, parking is expected to spawn car 0 at the level's
        // UretmeNoktasi.
        Assert.Equal("Car0(Clone)", Car.name);
        Assert.Equal(GameObject.Find("UretmeNoktasi").transform.position, Car.transform.position);
        Run("wait 2.5", "enter 0", "enter 1", "enter 2", "enter 3", "wait 0.5");
        // With all four targets held for 0.5 s, the first of the three markers is on.
        Assert.Equal(new[] { true, false, false }, Oyun.parkingYesil.Select(y => y.activeSelf));
        Assert.Equal("19", Yazi("reklamGosterText"));
        Run("wait 2");
        // Two more seconds of holding open the finish menu with 17 s left, paying 8500.
        FinishMenuPays("parkFinishMenu", "parkKalanZaman", "parkKazanilanPara", 17, "Parking", 2);

        Run("mode Parking 0 24", "wait 2.5", "enter 0", "enter 1", "enter 2", "enter 3", "wait 2.1", "press ParkingNext", "wait 0.1");
        Assert.True(Acik("Level24"));
    }

    [Fact]
    public void LeavingATargetPutsTheMarkersOutAndStartsTheHoldAgain()
    {
        Run("mode Parking 0 0", "wait 2.5", "enter 0", "enter 1", "enter 2", "enter 3", "wait 1.5");
        // After 1.5 s of holding, two markers are on.
        Assert.Equal(2, Oyun.parkingYesil.Count(y => y.activeSelf));
        Run("leave 1");
        // Leaving any target turns every marker off.
        Assert.Equal(0, Oyun.parkingYesil.Count(y => y.activeSelf));
        Run("enter 1", "wait 1.5");
        // 1.5 s after re-entering is not yet enough, so the hold counts from the re-entry and not
        // from the first entry.
        Assert.False(Acik("parkFinishMenu"));
        Run("wait 1");
        Assert.True(Acik("parkFinishMenu"));
    }

    [Fact]
    public void StarsFollowTheSecondsLeft()
    {
        // Career finishes with about 4, 2 and 1 s left.
        foreach ((float bekle, int yildiz) in new[] { (31.4f, 2), (33.4f, 1), (34.4f, 0) })
        {
            // Level 1 with waits of 31.4, 33.4 and 34.4 s leaves about 4, 2 and 1 s; the test
            // expects 2, 1 and 0 stars, with the same count saved.
            Run("mode Career 0 1", FormattableString.Invariant($"wait {bekle}"), "finish");
            Assert.Equal(yildiz, Yildiz);
            Assert.Equal(yildiz, ObscuredPrefs.GetInt("CareerYildiz1"));
        }

        // Parking under 1.5 s shows no star but saves one.
        Run("mode Parking 0 5", "wait 19.9", "enter 0", "enter 1", "enter 2", "enter 3", "wait 2.1");
        Assert.True(Acik("parkFinishMenu"));
        Assert.Equal(0, Yildiz);
        // The saved count of 1 differs from the 0 shown.
        Assert.Equal(1, ObscuredPrefs.GetInt("ParkingYildiz5"));
    }

    [Fact]
    public void TheTimerRunningOutEndsTheLevel()
    {
        // Levels from 13 on have 26 s; the last 5 show red.
        Run("mode Career 0 13", "wait 3");
        Assert.Equal("25", Yazi("reklamGosterText"));
        // After 20.5 s, 5.5 s are left and the text is not red yet; after 23.5 s it is red, and at
        // 29.5 s the game is over.
        Run("wait 17.5");
        Assert.NotEqual(Color.red, GameObject.Find("reklamGosterText").GetComponent<Text>().color);
        Run("wait 3");
        Assert.Equal(Color.red, GameObject.Find("reklamGosterText").GetComponent<Text>().color);
        Assert.False(Acik("gameOverMenu"));
        Run("wait 6");
        Assert.True(Acik("gameOverMenu"));

        // Holding the targets only after the time is up gives game over; no finish menu opens and
        // no level is unlocked.
        Run("mode Parking 0 4", "wait 22.5", "enter 0", "enter 1", "enter 2", "enter 3", "wait 3");
        Assert.True(Acik("gameOverMenu"));
        Assert.False(Acik("parkFinishMenu"));
        Assert.Equal(0, ObscuredPrefs.GetInt("ParkingAc"));
    }

    [Fact]
    public void PauseStopsTheGameAndTheMenuResumesRestartsOrLeaves()
    {
        Run("mode Career 0 0", "wait 5", "press PauseMenu", "wait 5");
        Assert.True(Acik("pauseMenu"));
        Assert.Equal(0, AudioListener.volume);
        // While paused, 5 s of waiting does not move the timer, which still shows 30 just as at
        // the moment of pausing.
        Assert.Equal("30", Yazi("reklamGosterText"));
        Run("press ResumeMenu", "wait 1");
        Assert.False(Acik("pauseMenu"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("29", Yazi("reklamGosterText"));

        GameController once = Oyun;
        Run("press PauseMenu", "press RestartMenu");
        // Restart reloads the scene, so a new GameController replaces the old one, and time scale
        // and listener volume are back at 1.
        Assert.NotSame(once, Oyun);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Run("press MainMenu");
        // Level 0 is the main menu.
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SettingsToggleApplySaveAndOutliveARestart()
    {
        // The settings are switched off and the scene is restarted, so what follows must come from
        // the saved values.
        Run("mode Free 0", "wait 0.1", "press SesAc", "press EffectAc", "press AbsAc", "press AsrAc", "press RestartMenu", "wait 0.1");
        Assert.Equal(0, GameObject.Find("Sound").GetComponent<AudioSource>().volume);
        Assert.True(Rcc.effectKapali);
        Assert.Equal(0, Rcc.maxBrakeSoundVolume);
        Assert.False(Rcc.ABS || Rcc.ASR);
        Assert.False(Oyun.musicChechImage.enabled || Oyun.effectChechImage.enabled || Oyun.absAcikKapali.enabled || Oyun.asrAcikKapali.enabled);
        // The saved values are boxed ints, 1 meaning off.
        Assert.Equal(new object[] { 1, 1, 1, 1 }, new[] { "Abs", "Asr", "Effect", "Ses" }.Select(k => ObscuredPrefs.values[k]));

        Run("press SesAc", "press EffectAc", "press AbsAc", "press AsrAc");
        // Switching back on restores music at 0.25 and the brake sound at 0.32, and saves 0.
        Assert.Equal(0.25f, GameObject.Find("Sound").GetComponent<AudioSource>().volume);
        Assert.Equal(0.32f, Rcc.maxBrakeSoundVolume);
        Assert.True(Rcc.ABS && Rcc.ASR && !Rcc.effectKapali);
        Assert.Equal(0, ObscuredPrefs.GetInt("Ses"));

        // Only 0 and 1 toggle: any other saved value stays as it is, and means off.
        ObscuredPrefs.SetInt("Ses", 2);
        // A saved 2 is left as it is and keeps the music at 0.
        Run("press RestartMenu", "wait 0.1", "press SesAc");
        Assert.Equal(2, ObscuredPrefs.GetInt("Ses"));
        Assert.Equal(0, GameObject.Find("Sound").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void ControlSchemeShowsItsPanelAndReachesTheCar()
    {
        Run("mode Traffic 0", "wait 0.1", "press OynamaSekliSec 1");
        Assert.True(Acik("TiltPanel") && !Acik("ButtonPanel") && !Acik("SteerPanel"));
        // The chosen scheme's image takes selectColor and the others take nonSelectColor.
        Assert.Equal(Oyun.selectColor, Oyun.tiltImage.color);
        Assert.Equal(Oyun.nonSelectColor, Oyun.buttonImage.color);
        Assert.Equal(1, Car.GetComponent<CarControl>().oynamaSekli);
        // The scheme is passed to both CarControl and the vehicle controller.
        Assert.Equal(1, Rcc.controlType);

        Run("press OynamaSekliSec 2", "press RestartMenu", "wait 0.1");
        // The saved scheme 2 comes back after the restart with the steering panel and wheel image
        // on.
        Assert.True(Acik("SteerPanel") && Oyun.direksiyon.enabled && !Acik("TiltPanel"));
        Assert.Equal(Oyun.selectColor, Oyun.steerImage.color);
        Assert.Equal(2, Rcc.controlType);
        Assert.Equal(2, ObscuredPrefs.GetInt("OynamaSekli"));

        Run("press OynamaSekliSec 0");
        Assert.True(Acik("ButtonPanel") && !Acik("SteerPanel"));
        Assert.Equal(0, Rcc.controlType);
    }

    [Fact]
    public void RepairStandsTheCarUpAndStopsIt()
    {
        Run("mode Free 0", "wait 0.1", "drive 3 4", "roll 90");
        float yon = Car.transform.rotation.eulerAngles.y;
        Run("press RepairNowButon");
        // Repair keeps only the heading; the roll set by the roll command is cleared and the speed
        // is zeroed.
        Assert.Equal(Quaternion.Euler(0, yon, 0), Car.transform.rotation);
        Assert.Equal(Vector3.zero, Car.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void CameraGoesRoundItsViews()
    {
        Run("mode Free 0", "wait 0.1");
        RCCCamManager kamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCamManager>();
        Run("press KameraDegis", "press KameraDegis");
        // With three views the camera goes 0, 1, 2 and then back to 0.
        Assert.Equal(2, kamera.cameraMode);
        Run("press KameraDegis");
        Assert.Equal(0, kamera.cameraMode);
    }

    [Fact]
    public void InterstitialCountsDownFromNinetySecondsAndRepeats()
    {
        Run("mode Drift 0", "wait 0.1");
        // One interstitial is loaded as the drift scene starts.
        Assert.Equal(1, GoogleMobileAd.interstitialsLoaded);
        // The 10 s spent paused do not count, so the countdown appears 90 s after resuming.
        Run("press PauseMenu", "wait 10", "press ResumeMenu", "wait 90");
        Assert.Equal("AD IN 3..", Yazi("reklamGosterText"));
        Run("wait 1");
        Assert.Equal("AD IN 2..", Yazi("reklamGosterText"));
        Run("wait 1");
        Assert.Equal("AD IN 1..", Yazi("reklamGosterText"));
        Assert.Equal(0, GoogleMobileAd.interstitialsShown);
        Run("wait 1");
        // The ad is shown when the countdown from 3 ends, and 3 s later the next one is loaded.
        Assert.Equal(1, GoogleMobileAd.interstitialsShown);
        Run("wait 3");
        Assert.Equal(2, GoogleMobileAd.interstitialsLoaded);

        // With this saved value, 100 s of free drive loads and shows no further ads.
        ObscuredPrefs.SetInt("ReklamKapat", 19003);
        Run("mode Free 0", "wait 100");
        Assert.Equal(2, GoogleMobileAd.interstitialsLoaded);
        Assert.Equal(1, GoogleMobileAd.interstitialsShown);
    }
}
