/*
 * Runs one driving session for the mode in MenuController.modeSec: Free, Traffic, Drift, Career or
 * Parking, with a null mode treated as Free. Awake spawns the player car for the mode and applies
 * the saved control scheme. Start reads the saved sound, effect, ABS and ASR settings, pushes them
 * onto the car tagged Player, and either lets the car drive at once or runs the 3-2-1 countdown.
 * Update then runs the loop for the mode: counting down the Career and Parking timers, scoring
 * drift, or tracking play time that is paid out as money. Results and settings persist through
 * ObscuredPrefs, and the Next, Restart and Main Menu buttons load a scene, so per-run state starts
 * over from Awake.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;


/// <summary>
/// Most methods look up the car tagged Player and its components anew on each call, so they need
/// that car to exist; Awake spawns it in each of the five modes before the rest runs.
/// </summary>
public class GameController : MonoBehaviour
{



    /// <summary>
    /// Indexed by MenuController.carNumber in Free, Traffic and Career; Parking always spawns
    /// cars[0].
    /// </summary>
    public Transform[] cars;
    /// <summary>
    /// Used instead of cars in Drift, with the same carNumber index.
    /// </summary>
    public Transform[] driftCars;
    /// <summary>
    /// The spawned drift car. Update reads its Rigidbody every frame in Drift, and it is set only
    /// in that mode.
    /// </summary>
    Transform driftcar;
    /// <summary>
    /// Spawn points. Free picks among the first eight, Traffic and Drift among the first five,
    /// because the int overload of Random.Range excludes its upper bound.
    /// </summary>
    public Transform[] arabaUretmeNoktasi;
    public GameObject tilt;
    public GameObject button;
    public GameObject steer;
    public GameObject pauseMenu;
    public GameObject gameOverMenu;
    public Image direksiyon;
    /// <summary>
    /// Control scheme: 0 buttons, 1 tilt, 2 steering wheel, as applied by OynamaSekli.
    /// </summary>
    int oynamaSekli;
    string modeSec;
    public Image buttonImage;
    public Image tiltImage;
    public Image steerImage;
    public Image musicChechImage;
    public Image effectChechImage;
    public Color selectColor;
    public Color nonSelectColor;
    public Color careerRedColor;
    AudioSource gameSound;
    /// <summary>
    /// Saved toggles where 0 means on and 1 means off; each toggle method flips only between these
    /// two values.
    /// </summary>
    int ses, effect, abs, asr;


    /// <summary>
    /// Static, so it outlives a scene reload, and Awake clears it for Parking. A parking level
    /// counts as filled only while its four entries sum to 4.
    /// </summary>
    public static int[] hepsineGirdi = new int[4];
    public Text careerTimeKalan;
    public Text careerKazanilanPara;
    public Text reklamGosterText;
    public Text driftScoreText;
    /// <summary>
    /// Seconds played in Free or Traffic that are not yet paid out; PauseMenu pays 2 per second and
    /// resets it.
    /// </summary>
    public float timePara;
    /// <summary>
    /// driftPara is the running drift score; eklenenDriftPara is the part of it already paid into
    /// ToplamPara.
    /// </summary>
    public float driftPara, eklenenDriftPara;
    public float checkPara;
    public Image asrAcikKapali;
    public Image absAcikKapali;
    GameObject yolGosterici;

    /// <summary>
    /// Career countdown in seconds. Awake sets 33 for levels 0 to 12 and 26 for levels 13 to 24;
    /// any other level keeps 30.
    /// </summary>
    float careerTime = 30f;
    bool careerParaEkle = true;



    //Park Ayarları
    float raceTime, raceArabalarFark;
    /// <summary>
    /// Seconds the four parking entries have stayed filled without a break; it lights the three
    /// green markers and ends the level once it passes 2.
    /// </summary>
    float parkGirdiTimer;
    public GameObject parkFinishMenu;
    public Image[] yildiz;
    public Text parkKazanilanPara;
    public Text parkKalanZaman;
    /// <summary>
    /// True while a Career or Parking run is live. It is set false when the level is finished, so
    /// the timers stop and the reward is paid once.
    /// </summary>
    bool oyunAcik;
    int parkingAcilacakLevel;
    /// <summary>
    /// Parking countdown in seconds, reset to 20 by Awake.
    /// </summary>
    float parkKalanTimer = 20;
    public GameObject[] parkingYesil;
    /// <summary>
    /// Sized 25, so parkingLevel must stay in 0..24. ParkingNext goes no further than 24.
    /// </summary>
    int[] parkingYildizSayisi = new int[25];
    /// <summary>
    /// Sized 25 like parkingYildizSayisi, so careerLevel must stay in 0..24, which CareerNext
    /// keeps.
    /// </summary>
    int[] careerYildizSayisi = new int[25];


    Transform careerHedef;
    public GameObject careerMenu;

    /// <summary>
    /// Level roots indexed by careerLevel or parkingLevel; Awake activates only the one for the
    /// current level.
    /// </summary>
    public GameObject[] levelAc;

    /// <summary>
    /// Countdown label for Career and Parking, driven by GeriSayim.
    /// </summary>
    public Text ucIkiBirGo;


    public AudioClip geriSayim;
    public GameObject trafficAcilis;



    void Awake()
    {

        modeSec = MenuController.modeSec;

        // A null mode falls back to Free, so one of the branches below always runs.
        if (modeSec == null)
        {
            modeSec = "Free";
        }
        if (modeSec == "Free")
        {
            // Gives 0 to 7 inclusive, because the int overload of Random.Range excludes 8.
            int randomSelect = Random.Range(0, 8);
            Instantiate(cars[MenuController.carNumber], arabaUretmeNoktasi[randomSelect].position, arabaUretmeNoktasi[randomSelect].rotation);
            trafficAcilis.SetActive(false);
        }

        else if (modeSec == "Traffic")
        {
            int randomSelect = Random.Range(0, 5);
            Instantiate(cars[MenuController.carNumber], arabaUretmeNoktasi[randomSelect].position, arabaUretmeNoktasi[randomSelect].rotation);
            trafficAcilis.SetActive(true);
        }
        


        else if (modeSec == "Drift")
        {
          

            int randomSelect = Random.Range(0, 5);

            driftcar = Instantiate(driftCars[MenuController.carNumber], arabaUretmeNoktasi[randomSelect].position, arabaUretmeNoktasi[randomSelect].rotation);
            trafficAcilis.SetActive(false);
        }
        else if (modeSec == "Career")
        {

            // The level is activated first because GameObject.Find only returns active objects,
            // and the finish and start points looked up below are found by name.
            levelAc[MenuController.careerLevel].SetActive(true);

            careerHedef = GameObject.Find("CareerFinishNokta").transform;
            reklamGosterText.enabled = true;

            reklamGosterText.text = string.Empty;
            Instantiate(cars[MenuController.carNumber], GameObject.Find("CareerBaslangic").transform.position, GameObject.Find("CareerBaslangic").transform.rotation);
            trafficAcilis.SetActive(true);

            // Levels 0 to 12 get 33 seconds and 13 to 24 get 26; the lower bound in the second
            // test already follows from the first test failing.
            if (MenuController.careerLevel <= 12)
            {
                careerTime = 33;
            }
            else if (MenuController.careerLevel <= 24 && MenuController.careerLevel > 12)
            {
                careerTime = 26;
            }
        }
        else if (modeSec == "Parking")
        {


            levelAc[MenuController.parkingLevel].SetActive(true);



            parkKalanTimer = 20;

            // hepsineGirdi is static and keeps its values from the previous run, so it is cleared
            // before the new level starts.
            hepsineGirdi[0] = 0;
            hepsineGirdi[1] = 0;
            hepsineGirdi[2] = 0;
            hepsineGirdi[3] = 0;

            // Parking always uses the first car, whatever carNumber the menu chose.
            Instantiate(cars[0], GameObject.Find("UretmeNoktasi").transform.position, GameObject.Find("UretmeNoktasi").transform.rotation);
        }
        // Looked up after the spawns so that Start can show or hide it for each mode.
        yolGosterici = GameObject.Find("YolGosterici");

        // Applied here, after the car exists, because OynamaSekli passes the scheme on to the
        // Player's CarControl.
        oynamaSekli = ObscuredPrefs.GetInt("OynamaSekli");
        OynamaSekli();
    }




    void Start()
    {




        // Undoes any pause. At a timeScale of 0 the WaitForSeconds in the countdown and ad
        // coroutines would never finish.
        Time.timeScale = 1;
        oyunAcik = true;
        // Holds the car until its mode releases it: at once for Free, Traffic and Drift, or at GO!
        // in GeriSayim for Parking and Career.
        GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().oyunBaslar = false;
        pauseMenu.SetActive(false);
        ucIkiBirGo.gameObject.SetActive(false);


        ses = ObscuredPrefs.GetInt("Ses");
        effect = ObscuredPrefs.GetInt("Effect");
        abs = ObscuredPrefs.GetInt("Abs");
        asr = ObscuredPrefs.GetInt("Asr");
        // The music object is optional. Without it gameSound stays null, and SesAyari, which
        // writes its volume, is not called.
        if (GameObject.Find("Sound") != null)
        {
            gameSound = GameObject.Find("Sound").GetComponent<AudioSource>();
            SesAyari();
        }
        // These three write to the Player's RCCCarControllerV2, so they rely on the car spawned in
        // Awake.
        EffectAyari();
        AbsAyariDegis();
        AsrAyariDegis();


        if (modeSec == "Free")
        {
        
            reklamGosterText.gameObject.SetActive(true);


            GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().oyunBaslar = true;

            reklamGosterText.text = string.Empty;

            // Starts the repeating ad loop unless the stored ReklamKapat value equals this number.
            if (ObscuredPrefs.GetInt("ReklamKapat") != 19003)
            {
                StartCoroutine("ReklamAc");
            }


            // Free and Drift run without the traffic container and the guide arrow; Traffic keeps
            // its cars.
            GameObject.Find("TrafficCarsContainer").SetActive(false);
            yolGosterici.SetActive(false);
        }
        else if (modeSec == "Traffic")
        {
            reklamGosterText.gameObject.SetActive(true);

            GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().oyunBaslar = true;

            reklamGosterText.text = string.Empty;

            if (ObscuredPrefs.GetInt("ReklamKapat") != 19003)
            {
                StartCoroutine("ReklamAc");
            }

            yolGosterici.SetActive(false);
        }

        else if (modeSec == "Drift")
        {
           
            reklamGosterText.gameObject.SetActive(true);


            GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().oyunBaslar = true;

            reklamGosterText.text = string.Empty;

            if (ObscuredPrefs.GetInt("ReklamKapat") != 19003)
            {
                StartCoroutine("ReklamAc");
            }

            driftScoreText.enabled = true;

            yolGosterici.SetActive(false);
            GameObject.Find("TrafficCarsContainer").SetActive(false);
        }
        else if (modeSec == "Parking")
        {
            reklamGosterText.gameObject.SetActive(true);

            yolGosterici.SetActive(false);
            // Parking and Career wait for the countdown before the car may move.
            StartCoroutine("GeriSayim");
        }
        else if (modeSec == "Career")
        {
   
            // Only Career shows the guide arrow, which CareerCalis turns toward the finish each
            // frame.
            yolGosterici.SetActive(true);

            reklamGosterText.gameObject.SetActive(true);
            StartCoroutine("GeriSayim");
        }



    }

    void Update()
    {

        // The Career timer runs only after GO!, because oyunBaslar stays false during the
        // countdown.
        if (modeSec == "Career" && GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().oyunBaslar == true)
        {
            CareerCalis();

        }
        else if (modeSec == "Free" || modeSec == "Traffic")
        {

            if (GameObject.Find("Gaz").GetComponent<RCCUIController>().input > 0.1f)
            {
            }
            // Adds the seconds played whatever the throttle; PauseMenu turns them into money.
            timePara += Time.deltaTime;
        }
        else if (modeSec == "Drift")
        {
            // Sideways speed is the velocity component along the car's right axis, taken as
            // absolute so that both drift directions count. For example, a car moving at 10 m/s at
            // 30 degrees to its heading slides at 5 m/s and scores.
            float skid = Mathf.Abs(Vector3.Dot(driftcar.gameObject.GetComponent<Rigidbody>().velocity, driftcar.right));

            if (skid > 3.5f)
            {
                // Adds one point for each frame spent above 3.5, so the score counts frames spent
                // sliding, not seconds.
                driftPara += 1;
            }
            driftScoreText.text = string.Empty + (int)driftPara;
        }

        else if (modeSec == "Parking")
        {
            // The timer stops once the finish menu opens.
            if (GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().oyunBaslar == true && !parkFinishMenu.activeSelf)
            {
                Parking();
            }



        }


        // Once the finish menu is up, Parking no longer runs, and this clears the timer label and
        // the green markers every frame.
        if (modeSec == "Parking")
        {
            if (parkFinishMenu.activeSelf)
            {
                reklamGosterText.text = string.Empty;
                parkingYesil[2].SetActive(false);
                parkingYesil[1].SetActive(false);
                parkingYesil[0].SetActive(false);
            }

        }


    }





    /// <summary>
    /// Shows 3, 2, 1 and GO!, releasing the car at GO! about 2.4 seconds in (0.1 + 0.9 + 0.7 +
    /// 0.7), then hides the label 0.75 seconds later. The waits use scaled time, so a pause stalls
    /// the countdown.
    /// </summary>
    IEnumerator GeriSayim()
    {
        ucIkiBirGo.gameObject.SetActive(true);
        ucIkiBirGo.text = string.Empty;
        yield return new WaitForSeconds(0.1f);
        ucIkiBirGo.text = "3";
        // The clip is played once, when 3 appears; the later numbers play no sound here.
        GetComponent<AudioSource>().PlayOneShot(geriSayim);
        yield return new WaitForSeconds(0.9f);
        ucIkiBirGo.text = "2";
        yield return new WaitForSeconds(0.7f);
        ucIkiBirGo.text = "1";
        yield return new WaitForSeconds(0.7f);
        ucIkiBirGo.color = Color.green;
        ucIkiBirGo.text = "GO!";
        GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().oyunBaslar = true;
        yield return new WaitForSeconds(0.75f);

        ucIkiBirGo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Loads an interstitial, waits 90 seconds, counts down three seconds on the label, shows the
    /// ad, waits 3 more seconds and then starts itself again. An ad therefore comes about every 96
    /// seconds of unpaused play.
    /// </summary>
    IEnumerator ReklamAc()
    {
        reklamGosterText.text = string.Empty;
        GoogleMobileAd.LoadInterstitialAd();
        yield return new WaitForSeconds(90);
        reklamGosterText.text = "AD IN 3..";
        yield return new WaitForSeconds(1);
        reklamGosterText.text = "AD IN 2..";
        yield return new WaitForSeconds(1);
        reklamGosterText.text = "AD IN 1..";
        yield return new WaitForSeconds(1);

        reklamGosterText.text = string.Empty;


        GoogleMobileAd.ShowInterstitialAd();
        yield return new WaitForSeconds(3f);

        StartCoroutine("ReklamAc");

    }



    /// <summary>
    /// 0 turns the music on at a quarter of full volume with the check mark shown; any other value
    /// mutes it. gameSound must be set before this is called.
    /// </summary>
    void SesAyari()
    {
        if (ses == 0)
        {
            musicChechImage.enabled = true;
            gameSound.volume = 0.25f;

        }
        else
        {
            musicChechImage.enabled = false;
            gameSound.volume = 0;

        }
    }
    /// <summary>
    /// Called each frame once the Career car is released. While the run is live it points the guide
    /// arrow at the finish, counts careerTime down and shows its whole seconds, in red from 5
    /// seconds on.
    /// </summary>
    void CareerCalis()
    {

        if (oyunAcik)
        {
          

            yolGosterici.transform.LookAt(careerHedef);

            // Stops subtracting once the time is below zero, so it ends no more than one frame's
            // delta under 0.
            if (careerTime >= 0)
            {
                careerTime -= Time.deltaTime;
            }
            if (careerTime <= 5)
            {
                reklamGosterText.color = Color.red;
            }
            reklamGosterText.text = string.Empty + (int)careerTime;


        }

        // Checked even after oyunAcik is false. Running out of time opens the game-over menu
        // unless parkFinishMenu is showing, and after CareerBitis the time stays frozen at its
        // value.
        if (careerTime <= 0 && !parkFinishMenu.activeSelf)
        {

            gameOverMenu.SetActive(true);
            reklamGosterText.enabled = false;

        }
    }

    /// <summary>
    /// Ends a Career run: it freezes the timer, disables the chase camera, stores the next level as
    /// unlocked, pays 500 per remaining second and awards stars. For example, 4.2 seconds left pays
    /// 2100 and gives two stars, because 4.2 is at least 3 but under 5.
    /// </summary>
    public void CareerBitis()
    {
        oyunAcik = false;

        reklamGosterText.enabled = false;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().enabled = false;

        // Stores careerLevel + 1 as the unlock value.
        ObscuredPrefs.SetInt("CareerAc", MenuController.careerLevel + 1);

        careerMenu.SetActive(true);
        careerTimeKalan.text = string.Empty + (int)careerTime;
        careerKazanilanPara.text = string.Empty + (int)(careerTime * 500);

        ObscuredPrefs.SetFloat("ToplamPara", ObscuredPrefs.GetFloat("ToplamPara") + (careerTime * 500));



        // Star bands: 5 seconds and up gives three, 3 to under 5 gives two, 1.5 to under 3 gives
        // one, and above 0 but under 1.5 gives none. At 0 or below no branch runs and the array
        // entry keeps its value.
        if (careerTime >= 5)
        {
            yildiz[0].enabled = true;
            yildiz[1].enabled = true;
            yildiz[2].enabled = true;
            careerYildizSayisi[MenuController.careerLevel] = 3;
        }
        else if (careerTime >= 3 && careerTime < 5)
        {
            yildiz[0].enabled = true;
            yildiz[1].enabled = true;
            yildiz[2].enabled = false;
            careerYildizSayisi[MenuController.careerLevel] = 2;
        }
        else if (careerTime >= 1.5f && careerTime < 3f)
        {
            yildiz[0].enabled = true;
            yildiz[1].enabled = false;
            yildiz[2].enabled = false;
            careerYildizSayisi[MenuController.careerLevel] = 1;
        }
        else if (careerTime > 0 && careerTime < 1.5f)
        {
            yildiz[0].enabled = false;
            yildiz[1].enabled = false;
            yildiz[2].enabled = false;
            careerYildizSayisi[MenuController.careerLevel] = 0;
        }
        // Saved per level under CareerYildiz followed by the level number.
        ObscuredPrefs.SetInt("CareerYildiz" + MenuController.careerLevel.ToString(), careerYildizSayisi[MenuController.careerLevel]);

    }

    public void CareerNext()
    {
        // After the last level, next plays that level again.
        if (MenuController.careerLevel < careerYildizSayisi.Length - 1)
        {
            MenuController.careerLevel += 1;
        }
        // Reloads the same scene. Awake then reads the static careerLevel.
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Opens the game-over menu unless the parking finish menu is already showing, so a level that
    /// was just won cannot also be lost.
    /// </summary>
    public void GameOver()
    {

        if (!parkFinishMenu.activeSelf)
        {
            gameOverMenu.SetActive(true);

        }

    }

    /// <summary>
    /// Called each frame in Parking after GO! until the finish menu opens. It counts parkKalanTimer
    /// down and, while time remains, watches hepsineGirdi: while the entries sum to 4,
    /// parkGirdiTimer runs and lights the three markers after 0, 1 and 2 seconds, and once it
    /// passes 2 seconds the level is finished. Running out of time calls GameOver.
    /// </summary>
    void Parking()
    {

        if (oyunAcik)
        {

            if (parkKalanTimer >= 0)
            {

                parkKalanTimer -= Time.deltaTime;

            }
            reklamGosterText.text = string.Empty + (int)parkKalanTimer;
            if (parkKalanTimer <= 5)
            {
                reklamGosterText.color = Color.red;
            }
        }
        else
        {
            reklamGosterText.text = string.Empty;
        }

        int toplamGirenAraba;

        // The entries are set from outside this class; the level counts as filled only when all
        // four add up to 4.
        toplamGirenAraba = hepsineGirdi[0] + hepsineGirdi[1] + hepsineGirdi[2] + hepsineGirdi[3];



        if (parkKalanTimer > 0)
        {
            if (toplamGirenAraba == 4)
            {

                parkGirdiTimer += Time.deltaTime;
                if (parkGirdiTimer > 0)
                {
                    parkingYesil[0].SetActive(true);
                    if (parkGirdiTimer > 1)
                    {
                        parkingYesil[1].SetActive(true);
                        if (parkGirdiTimer > 2)
                        {
                            parkingYesil[2].SetActive(true);
                        }
                    }
                }

                // oyunAcik is cleared at the end of this block, so the reward and the saves run
                // only once.
                if (parkGirdiTimer > 2 && oyunAcik == true)
                {
                    parkFinishMenu.SetActive(true);
                    GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().enabled = false;

                    float parkFinishPara;
                    // Pays 500 per second left; for example, 7.3 seconds pays 3650 and earns three
                    // stars.
                    parkFinishPara = parkKalanTimer * 500;
                    parkKalanZaman.text = string.Empty + (int)parkKalanTimer;
                    parkKazanilanPara.text = string.Empty + (int)parkFinishPara;

                    ObscuredPrefs.SetFloat("ToplamPara", ObscuredPrefs.GetFloat("ToplamPara") + parkFinishPara);

                    // Marks the following parking level as unlocked.
                    ObscuredPrefs.SetInt("ParkingAc", MenuController.parkingLevel + 1);


                    if (parkKalanTimer >= 5)
                    {
                        yildiz[0].enabled = true;
                        yildiz[1].enabled = true;
                        yildiz[2].enabled = true;
                        parkingYildizSayisi[MenuController.parkingLevel] = 3;
                    }
                    else if (parkKalanTimer < 5 && parkKalanTimer >= 3)
                    {
                        yildiz[0].enabled = true;
                        yildiz[1].enabled = true;
                        yildiz[2].enabled = false;
                        parkingYildizSayisi[MenuController.parkingLevel] = 2;
                    }
                    else if (parkKalanTimer < 3 && parkKalanTimer >= 1.5f)
                    {
                        yildiz[0].enabled = true;
                        yildiz[1].enabled = false;
                        yildiz[2].enabled = false;
                        parkingYildizSayisi[MenuController.parkingLevel] = 1;
                    }
                    else if (parkKalanTimer < 1.5 && parkKalanTimer > 0)
                    {
                        yildiz[0].enabled = false;
                        yildiz[1].enabled = false;
                        yildiz[2].enabled = false;
                        parkingYildizSayisi[MenuController.parkingLevel] = 1;
                    }
                    ObscuredPrefs.SetInt("ParkingYildiz" + MenuController.parkingLevel.ToString(), parkingYildizSayisi[MenuController.parkingLevel]);

                    oyunAcik = false;
                }

            }
            else
            {
                // Any frame on which the entries do not sum to 4 restarts the 2-second hold from
                // zero.
                parkGirdiTimer = 0;

                parkingYesil[2].SetActive(false);
                parkingYesil[1].SetActive(false);
                parkingYesil[0].SetActive(false);
            }


        }
        else
        {
            // Reached when the timer is at or below 0 and the level was not finished.
            GameOver();
        }
    }

    /// <summary>
    /// 0 restores the car's engine pitch range and sound volumes and clears effectKapali; any other
    /// value sets all of them to 0 and sets effectKapali.
    /// </summary>
    void EffectAyari()
    {
        if (effect == 0)
        {

            effectChechImage.enabled = true;

            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().minEngineSoundPitch = 0.55f;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxEngineSoundPitch = 1;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().minEngineSoundVolume = 0.05f;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxEngineSoundVolume = 0.55f;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxGearShiftingSoundVolume = 0.3f;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxCrashSoundVolume = 0.23f;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxWindSoundVolume = 0.27f;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxBrakeSoundVolume = 0.32f;

            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().effectKapali = false;


        }

        else
        {
            effectChechImage.enabled = false;

            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().minEngineSoundPitch = 0;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxEngineSoundPitch = 0;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().minEngineSoundVolume = 0;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxEngineSoundVolume = 0;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxGearShiftingSoundVolume = 0;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxCrashSoundVolume = 0;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxWindSoundVolume = 0;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().maxBrakeSoundVolume = 0;

            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().effectKapali = true;
        }
    }

    /// <summary>
    /// 0 turns the car's ABS on and shows its indicator; any other value turns both off.
    /// </summary>
    void AbsAyariDegis()
    {
        if (abs == 0)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().ABS = true;
            absAcikKapali.enabled = true;
        }
        else
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().ABS = false;
            absAcikKapali.enabled = false;
        }

    }
    /// <summary>
    /// 0 turns the car's ASR on and shows its indicator; any other value turns both off.
    /// </summary>
    void AsrAyariDegis()
    {
        if (asr == 0)

        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().ASR = true;

            asrAcikKapali.enabled = true;


        }
        else
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().ASR = false;

            asrAcikKapali.enabled = false;


        }
    }

    /// <summary>
    /// Reloads the same scene, and Awake then activates the level that the static parkingLevel now
    /// holds.
    /// </summary>
    public void ParkingNext()
    {
        if (MenuController.parkingLevel < parkingYildizSayisi.Length - 1)
        {
            MenuController.parkingLevel += 1;
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    public void RepairNowButon()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().RepairNow();
    }

    public void KameraDegis()
    {

        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCamManager>().ChangeCamera();

    }


    /// <summary>
    /// Shows only the control set for the chosen scheme, highlights its button, and passes the
    /// scheme to the Player's CarControl. A value outside 0 to 2 changes no UI but is still passed
    /// on.
    /// </summary>
    void OynamaSekli()
    {

        if (oynamaSekli == 0)
        {

            button.SetActive(true);
            tilt.SetActive(false);
            steer.SetActive(false);
            direksiyon.enabled = false;
            buttonImage.color = selectColor;
            tiltImage.color = nonSelectColor;
            steerImage.color = nonSelectColor;

            oynamaSekli = 0;

        }
        else if (oynamaSekli == 1)
        {
            button.SetActive(false);
            tilt.SetActive(true);
            steer.SetActive(false);
            direksiyon.enabled = false;
            buttonImage.color = nonSelectColor;
            tiltImage.color = selectColor;
            steerImage.color = nonSelectColor;


            oynamaSekli = 1;
        }
        else if (oynamaSekli == 2)
        {

            steer.SetActive(true);
            direksiyon.enabled = true;
            button.SetActive(false);
            tilt.SetActive(false);
            buttonImage.color = nonSelectColor;
            tiltImage.color = nonSelectColor;
            steerImage.color = selectColor;

            oynamaSekli = 2;

        }

        GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().oynamaSekli = oynamaSekli;
        GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>().OynamaSekli();

    }


    /// <summary>
    /// Pays out the money earned since the last pause, then mutes audio and freezes time. Free and
    /// Traffic pay 2 per second played, so 45 seconds gives 90; Drift pays 2 per new point.
    /// </summary>
    public void PauseMenu()
    {
        AudioListener.volume = 0;

        if (modeSec == "Free" || modeSec == "Col" || modeSec == "Traffic")
        {

            ObscuredPrefs.SetFloat("ToplamPara", ObscuredPrefs.GetFloat("ToplamPara") + 2 * timePara);
            timePara = 0;
        }
        else if (modeSec == "Drift")
        {
            // Pays only what was earned since the last pause. eklenenDriftPara is the score already
            // paid for.
            ObscuredPrefs.SetFloat("ToplamPara", ObscuredPrefs.GetFloat("ToplamPara") + 2 * (driftPara - eklenenDriftPara));
            eklenenDriftPara = driftPara;
        }

        pauseMenu.SetActive(true);

        // A timeScale of 0 also stalls the countdown and ad coroutines, which wait in scaled time.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// timeScale and AudioListener.volume are global and survive the scene change, so both are
    /// restored here.
    /// </summary>
    public void MainMenu()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
        AudioListener.volume = 1;

    }

    public void RestartMenu()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        AudioListener.volume = 1;
    }

    public void ResumeMenu()
    {

        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        AudioListener.volume = 1;
    }



    /// <summary>
    /// Flips the music setting between 0 and 1, applies it, and saves it for the next run.
    /// </summary>
    public void SesAc()
    {
        if (ses == 0)
        {
            ses = 1;

        }
        else if (ses == 1)
        {
            ses = 0;
        }
        // As in Start, SesAyari needs the optional music object.
        if (gameSound != null)
        {
            SesAyari();
        }

        ObscuredPrefs.SetInt("Ses", ses);
    }

    /// <summary>
    /// Flips and saves the effects setting; EffectAyari applies it to the car at once.
    /// </summary>
    public void EffectAc()
    {
        if (effect == 0)
        {
            effect = 1;

        }
        else if (effect == 1)
        {
            effect = 0;
        }
        EffectAyari();

        ObscuredPrefs.SetInt("Effect", effect);
    }

    public void AbsAc()
    {

        if (abs == 0)
        {
            abs = 1;
        }
        else if (abs == 1)
        {
            abs = 0;
        }
        AbsAyariDegis();

        ObscuredPrefs.SetInt("Abs", abs);
    }

    public void AsrAc()
    {

        if (asr == 0)
        {
            asr = 1;
        }
        else if (asr == 1)
        {
            asr = 0;
        }
        AsrAyariDegis();


        ObscuredPrefs.SetInt("Asr", asr);

    }

    /// <summary>
    /// Saves the chosen scheme so the next Awake restores it, then applies it now.
    /// </summary>
    public void OynamaSekliSec(int oynamaNumara)
    {
        oynamaSekli = oynamaNumara;
        ObscuredPrefs.SetInt("OynamaSekli", oynamaSekli);
        OynamaSekli();
    }




}
