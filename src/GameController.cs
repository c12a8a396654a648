/*
 * Runs one gameplay scene's level flow. Start reads the selected level from PlayerPrefs, shows
 * that level's intro object and schedules Skipanim after a delay chosen per level; Skipanim swaps
 * in the level object and has LevelManager1 begin its wait. StartGame, called from the UI, then
 * enables the map and HUD and calls LevelManager1.StartGame on a later frame. Update polls the
 * public static flags comptri and failtri, runs the countdown while timestart is true, and
 * schedules Complete or Fail two seconds after showing an interstitial. Help and Pause record the
 * active UI in Loadedpanels so Helpcontinue and Resume can restore it, with Time.timeScale
 * freezing play in between.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyRoads3Dv3;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Indexed by LevelNo; each entry must carry a LevelManager1 whose LevelTrucks the reward-video
    /// path in Update reaches into.
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// Intro objects indexed by LevelNo; Start shows one and Skipanim hides it again.
    /// </summary>
    public GameObject[] StartScene;
    /// <summary>
    /// Complete and Fail switch off indices 0 through 3, so at least four entries are needed; Help
    /// and Pause record each one by index into Loadedpanels.
    /// </summary>
    public GameObject[] Controls;
    public GameObject Controlexaswitch;
    public GameObject[] Panels;
    /// <summary>
    /// Holds the objects to re-enable after Help or Pause. Slots 0 to Controls.Length-1 mirror
    /// Controls, slot Controls.Length holds Panels[0], Controls.Length+1 the loading object and
    /// Controls.Length+3 the progress bar panel, so it needs at least Controls.Length+4 entries.
    /// </summary>
    public GameObject[] Loadedpanels;
    public GameObject RCCCamera;
    public GameObject Map;
    public int[] Leveltime;
    public GameObject Presentvahicle;
    public GameObject Loading;
    public GameObject Previouscontrols;
    public GameObject Controlexaswitchbtn;
    public Sprite[] Controlexaswitchimg;
    public GameObject Progressbarpanel;
    public GameObject Skipbtn;
    public Slider Progressbar;
    /// <summary>
    /// Read from the LevelSelected preference in Start; every per-level array is indexed by it, so
    /// it must stay below their lengths.
    /// </summary>
    public int LevelNo;
    public string LevelManager;
    public string[] Objectivelevels;
    public Text Objectivetxt;
    public Text Helptxt;
    public Text TimeTxt;
    public GameObject Collissionbar;
    public Text Collissiontxt;
    /// <summary>
    /// Seconds remaining for the current level; Update only counts it down while timestart is true.
    /// </summary>
    public float timecounter;
    public GameObject policeSound;
    public GameObject soundon, soundoff;
    public GameObject[] PoliceLight;
    public GameObject[] PoliceLight1;
    public Text[] Cashtext;
    /// <summary>
    /// Static, so all scripts share one value; Start resets it along with comptri and failtri
    /// because statics keep their values across scene loads.
    /// </summary>
    public static bool timestart;
    /// <summary>
    /// Set true to request level completion; Update clears it and acts on it on the next frame.
    /// </summary>
    public static bool comptri;
    public static bool failtri;
    public GameObject[] vehicle_on;
    public GameObject trafficSound;
    /// <summary>
    /// Ensures Skipanim does its work once, whether the scheduled Invoke or the skip button arrives
    /// first.
    /// </summary>
    private bool skip;
    /// <summary>
    /// Set in Start to this controller; the sound methods reach PoliceLight1 through it.
    /// </summary>
    public static GameController _instance;
    public GameObject[] truckControl, truckControl2, truckControl3;
    private int cont;
    // Use this for initialization
    void Start()
    {
        Skipbtn.SetActive(true);
        Panels[0].SetActive(false);
        _instance = this;
        PlayerPrefs.SetFloat("x", 0);
        PlayerPrefs.SetFloat("y", 0);
        PlayerPrefs.SetFloat("x1", 0);
        PlayerPrefs.SetFloat("y1", 0);

       
        // Falls back to level 0 when nothing is stored; an index past the end of StartScene throws
        // on the next use.
        LevelNo = PlayerPrefs.GetInt("LevelSelected", 0);
        comptri = false;
        failtri = false;
        timestart = false;
        StartScene[LevelNo].SetActive(true);
        LevelManager = "LevelManager" + LevelNo;
        
        Map.SetActive(false);

        // Picks the intro length before Skipanim fires. Levels 0 and 2 are matched by separate
        // ifs, and the if for 12 starts a new chain, so each level still schedules once; e.g.
        // level 5 misses the first three checks and lands on the 8-second branch. A level outside
        // 0 to 14 schedules nothing and waits for the skip button.
        if (LevelNo == 0)
        {
            Invoke("Skipanim", 9.1f);// for level 1
        }
        if (LevelNo == 2)
        {
            Invoke("Skipanim", 4f);
        }
        if (LevelNo == 12)
        {
            Invoke("Skipanim", 4f);
        }
        else if (LevelNo == 1 || LevelNo == 10)
        {
            Invoke("Skipanim", 8f);
        } 
        else if (LevelNo == 8)
        {
            Invoke("Skipanim", 9.1f);
        }
        else if (LevelNo == 3 || LevelNo == 13)
        {
            Invoke("Skipanim", 9.1f);
        }
        else if (LevelNo == 4 || LevelNo == 7)
        {
            Invoke("Skipanim", 4);
        }
        else if (LevelNo == 5 || LevelNo == 9)
        {
            Invoke("Skipanim", 8);
        }
        else if (LevelNo == 6 || LevelNo == 11 || LevelNo == 14)
        {
            Invoke("Skipanim", 9.1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Cleared immediately, as failtri is below, so the ad and Complete are scheduled once.
        if (comptri == true)
        {
            comptri = false;
            Panels[0].SetActive(false);
            // The interstitial gets two seconds before Complete freezes time, while EndLevel runs
            // on LevelManager1's instance right away.
            AdsTest._ShowAdmobIntertitial();
            Invoke("Complete", 2f);
            LevelManager1._inst.Invoke("EndLevel", 0f);
        }
        if (!comptri || !failtri)
        {
            print("fail/complete");
            if (timestart)
            {

                timecounter -= Time.deltaTime;
                // The integer cast truncates, so 9.9 seconds left shows as 9.
                TimeTxt.text = "" + (int)timecounter;
                // Fails once the counter drops below 1, which the display shows as 0, and stops
                // the countdown so the fail is scheduled once.
                if (timecounter < 1)
                {
                    failtri = true;
                    timestart = false;
                }

            }
        }

        if (failtri == true)
        {
            // Cleared first so Fail is scheduled a single time; the countdown above has already
            // stopped by setting timestart to false.
            failtri = false;

            AdsTest._ShowAdmobIntertitial();
            Invoke("Fail", 2f);
        }
        // A rewardvdo value of 1 revives the player: the collision text resets to 3, the current
        // truck's collision value to 0, the fail panel closes and time resumes. A value of 2 is
        // just cleared. Both paths reset the key to 0 so each value is acted on once.
        if (PlayerPrefs.GetInt("rewardvdo", 0) == 1)
        {
            PlayerPrefs.SetInt("rewardvdo",0);
            Collissiontxt.text = System.Convert.ToString(3);
            // The first matching Vehicle check picks the child of the level's first truck; an
            // unset Vehicle0 reads as 0, so child 0 is chosen by default.
            if (PlayerPrefs.GetInt("Vehicle0") == 0)
            {
                Levels[LevelNo].GetComponent<LevelManager1>().LevelTrucks[0].transform.GetChild(0).gameObject.GetComponent<VehicleCollision>().colval = 0;
            }
           else if (PlayerPrefs.GetInt("Vehicle1") == 1)
            {
                Levels[LevelNo].GetComponent<LevelManager1>().LevelTrucks[0].transform.GetChild(1).gameObject.GetComponent<VehicleCollision>().colval = 0;
            }
            else if (PlayerPrefs.GetInt("Vehicle2") == 2)
            {
                Levels[LevelNo].GetComponent<LevelManager1>().LevelTrucks[0].transform.GetChild(2).gameObject.GetComponent<VehicleCollision>().colval = 0;
            }
            Panels[0].SetActive(true);
            Panels[2].SetActive(false);
            Controls[3].SetActive(true);
            Map.SetActive(true);
            failtri = false;
            Time.timeScale = 1;
        }
        else if(PlayerPrefs.GetInt("rewardvdo", 0) == 2)
        {
            PlayerPrefs.SetInt("rewardvdo", 0);
        }
    }
    public void Skipanim()
    {
        if (!skip)
        {
            // Covers levels 0 to 14, the same range Start schedules delays for.
            if (LevelNo == 0 || LevelNo == 1 || LevelNo == 2 || LevelNo == 3 || LevelNo == 4 || LevelNo == 5 || LevelNo == 6 || LevelNo == 7 || LevelNo == 8 || LevelNo == 9 || LevelNo == 10 || LevelNo == 11 || LevelNo == 12 || LevelNo == 13 || LevelNo == 14)
            {
                StartScene[LevelNo].SetActive(false);
                Levels[LevelNo].SetActive(true);
            }
            // Defers startwait by 0.1 s, after the level object is already active.
            Invoke("waitstart", 0.1f);
            skip = true;
        }
    }
    void waitstart()
    {
        if (LevelNo == 0 || LevelNo == 1 || LevelNo == 2 || LevelNo == 3 || LevelNo == 4 || LevelNo == 5 || LevelNo == 6 || LevelNo == 7 || LevelNo == 8 || LevelNo == 9 || LevelNo == 10 || LevelNo == 11 || LevelNo == 12 || LevelNo == 13 || LevelNo == 14)
        {
            LevelManager1._inst.startwait();
        } 

    }

    public void StartGame()
    {
        Map.SetActive(true);
        Time.timeScale = 1f;
        Panels[0].SetActive(true);
        Panels[4].SetActive(false);
        // Invoke with zero delay runs Loaddelay on a later frame rather than inside this handler;
        // time was set back to 1 just above.
        Invoke("Loaddelay", 0f);
        trafficSound.SetActive(true);
        // The siren object is turned on only when no soundd key exists; the stored p value then
        // re-applies the last sound button choice: 1 runs soundOn, 2 runs soundOff, anything else
        // changes nothing.
        if (!PlayerPrefs.HasKey("soundd"))
        {
            policeSound.SetActive(true);
        }
        if (PlayerPrefs.GetInt("p") == 1)
        {
            soundOn();
            print("p1");
        }
        else if (PlayerPrefs.GetInt("p") == 2)
        {
            soundOff();
            print("p2");
        }
    }

    /// <summary>
    /// Finds the first LevelManager1 in the scene by search instead of going through
    /// LevelManager1._inst.
    /// </summary>
    public void WaterAbc()
    {
        FindObjectOfType<LevelManager1>().waterOn();
    }
    /// <summary>
    /// These toggles index vehicle_on directly; LM5 needs at least four entries.
    /// </summary>
    public void LM1()
    {
        vehicle_on[0].SetActive(true);
        vehicle_on[1].SetActive(true);
    }
    public void LM3()
    {
        vehicle_on[0].SetActive(true);
        vehicle_on[2].SetActive(true);
    }
    public void LM4()
    {
        vehicle_on[0].SetActive(false);
        vehicle_on[1].SetActive(false);
        vehicle_on[2].SetActive(true);
    }
    public void LM5()
    {
        vehicle_on[0].SetActive(false);
        vehicle_on[1].SetActive(false);
        vehicle_on[2].SetActive(true);
        vehicle_on[3].SetActive(false);
    }
    public void LM6()
    {
        vehicle_on[0].SetActive(false);
        vehicle_on[1].SetActive(false);
        vehicle_on[2].SetActive(true);
    }
    public void LM7()
    {
    }


    void Loaddelay()
    {
        // Every level from 0 to 14 reaches LevelManager1._inst.StartGame through one of the
        // branches; any other level number calls nothing.
        if (LevelNo == 0 || LevelNo == 7)
        {
            LevelManager1._inst.StartGame();
        }
        else if (LevelNo == 1 || LevelNo == 8)
        {
            LevelManager1._inst.StartGame();
        }
        else if (LevelNo == 2 || LevelNo == 12)
        {
            LevelManager1._inst.StartGame();

        }
        else if (LevelNo == 3 || LevelNo == 13)
        {
            print("hello");
            LevelManager1._inst.StartGame();
        }
        else if (LevelNo == 4 || LevelNo == 10)
        {
            print("hello4");
            LevelManager1._inst.StartGame();
        }
        else if (LevelNo == 5 || LevelNo == 9)
        {
            LevelManager1._inst.StartGame();
        }
        else if (LevelNo == 6 || LevelNo == 11 || LevelNo == 14)
        {
            print("hello6");
            LevelManager1._inst.StartGame();
        }
        else if (LevelNo == 7)
        {
            LevelManager1._inst.StartGame();
        }
        else if (LevelNo == 8)
        {
            LevelManager1._inst.StartGame();
        }
        else if (LevelNo == 9)
        {
            LevelManager1._inst.StartGame();
        }
    }
    public void Help()
    {
        // Objectivelevels needs an entry for every level index.
        Helptxt.text = Objectivelevels[LevelNo];
        Panels[5].SetActive(true);

        // Records each active control in the matching Loadedpanels slot before hiding it, so
        // Helpcontinue re-enables exactly those.
        for (int i = 0; i <= Controls.Length - 1; i++)
        {

            if (Controls[i].activeInHierarchy)
            {
                Loadedpanels[i] = Controls[i];
                Controls[i].SetActive(false);
                print("all false");
            }
            else
            {
                Loadedpanels[i] = null;
            }
        }

        Loadedpanels[Controls.Length] = Panels[0];// for keeping track of level wala panel in help condition


        Panels[0].SetActive(false);



        if (Loading.activeInHierarchy)
        {
            Loadedpanels[Controls.Length + 1] = Loading;
            Loading.SetActive(false);
        }
        else
        {
            Loadedpanels[Controls.Length + 1] = null;
        }


        // The map is not recorded, since Helpcontinue turns it back on unconditionally.
        if (Map.activeInHierarchy)
        {
            Map.SetActive(false);
        }

        if (Progressbarpanel.activeInHierarchy)
        {
            Loadedpanels[Controls.Length + 3] = Progressbarpanel;

            print("progress bar---");
            Progressbarpanel.SetActive(false);
        }
        else
        {
            Loadedpanels[Controls.Length + 3] = null;
        }


        // A timeScale of zero freezes physics and Invoke timers until Helpcontinue sets it back to
        // 1.
        Time.timeScale = 0f;
    }
    public void joystickOn()
    {
        Controls[0].SetActive(false);
        Controls[1].SetActive(true);

    }
    public void joystickOff()
    {
        Controls[0].SetActive(false);

    }
    public void Helpcontinue()
    {

        Panels[5].SetActive(false);
        Time.timeScale = 1;
        Map.SetActive(true);

        // Re-activates every non-null slot.
        for (int i = 0; i <= Loadedpanels.Length - 1; i++)
        {
            if (Loadedpanels[i] != null)
            {
                Loadedpanels[i].SetActive(true);
            }

        }
    }
    public void Complete()
    {
        trafficSound.SetActive(false);
        comptri = false;
        Loading.SetActive(false);
        Progressbarpanel.SetActive(false);

        Controls[0].SetActive(false);
        Controls[1].SetActive(false);
        Controls[2].SetActive(false);
        Controls[3].SetActive(false);
        Map.SetActive(false);
        // Time stays frozen behind the complete panel until Restart, MainMenu or Next sets it back
        // to 1.
        Time.timeScale = 0;
        Panels[1].SetActive(true);
        Panels[0].SetActive(false);
        // Random.Range with int bounds returns 100 to 299, multiplied by LevelSelected+1; e.g.
        // level 2 pays between 300 and 897 coins.
        int reward = Random.Range(100, 300) * (PlayerPrefs.GetInt("LevelSelected", 0) + 1);
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + reward);
        Cashtext[0].text = reward.ToString();
        Cashtext[1].text = PlayerPrefs.GetInt("coins").ToString();

        // Unlocks the next level only when this one is the highest unlocked, so replaying an
        // earlier level leaves it unchanged; e.g. Levelunlocked 4 with LevelSelected 4 becomes 5.
        if (PlayerPrefs.GetInt("Levelunlocked", 0) == PlayerPrefs.GetInt("LevelSelected", 0))
        {
            PlayerPrefs.SetInt("Levelunlocked", PlayerPrefs.GetInt("Levelunlocked", 0) + 1);
        }
        Map.SetActive(false);
    }
    public void Fail()
    {
        trafficSound.SetActive(false);
        Progressbarpanel.SetActive(false);
        Loading.SetActive(false);
        // Same teardown as Complete, but it shows Panels[2], which the reward-video path in Update
        // closes again.
        Time.timeScale = 0f;
        Panels[0].SetActive(false);
        Controls[0].SetActive(false);
        Controls[1].SetActive(false);
        Controls[2].SetActive(false);
        Controls[3].SetActive(false);
        Map.SetActive(false);
        Panels[2].SetActive(true);
        Map.SetActive(false);

    }

    public void soundOn()
    {

        // Turns the siren and the selected vehicle's lights off, swaps the two sound buttons and
        // stores p as 1; soundOff does the reverse and stores 2.
        policeSound.SetActive(false);
        // Vehicle n uses PoliceLight[n] plus PoliceLight1[n] and [n+3], so PoliceLight1 needs six
        // entries; the check order matches the revive path.
        if (PlayerPrefs.GetInt("Vehicle0") == 0)
        {
            PoliceLight[0].SetActive(false);
            _instance.PoliceLight1[0].SetActive(false);
            _instance.PoliceLight1[3].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Vehicle1") == 1)
        {
            PoliceLight[1].SetActive(false);
            _instance.PoliceLight1[1].SetActive(false);
            _instance.PoliceLight1[4].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Vehicle2") == 2)
        {
            PoliceLight[2].SetActive(false);
            _instance.PoliceLight1[2].SetActive(false);
            _instance.PoliceLight1[5].SetActive(false);
        }
        soundon.SetActive(false);
        soundoff.SetActive(true);
        PlayerPrefs.SetInt("p", 1);

        print("p11");
    }
    public void soundOff()
    {
        policeSound.SetActive(true);
        if (PlayerPrefs.GetInt("Vehicle0") == 0)
        {
            PoliceLight[0].SetActive(true);
            _instance.PoliceLight1[0].SetActive(true);
            _instance.PoliceLight1[3].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Vehicle1") == 1)
        {
            PoliceLight[1].SetActive(true);
            _instance.PoliceLight1[1].SetActive(true);
            _instance.PoliceLight1[4].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Vehicle2") == 2)
        {
            PoliceLight[2].SetActive(true);
            _instance.PoliceLight1[2].SetActive(true);
            _instance.PoliceLight1[5].SetActive(true);
        }
        soundon.SetActive(true);
        soundoff.SetActive(false);
        PlayerPrefs.SetInt("p", 2);
        print("p22");
    }

    public void Pause()
    {
        trafficSound.SetActive(false);
        // Shows the pause panel Panels[3] and records and hides the UI much like Help; Resume
        // undoes both.
        Panels[3].SetActive(true);
        Loading.SetActive(false);
        Map.SetActive(false);
        Progressbarpanel.SetActive(false);
        Time.timeScale = 0;

        // As in Help, an inactive control clears its slot, so Resume leaves it hidden.
        for (int i = 0; i <= Controls.Length - 1; i++)
        {

            if (Controls[i].activeInHierarchy)
            {
                Loadedpanels[i] = Controls[i];
                Controls[i].SetActive(false);
            }
            else
            {
                Loadedpanels[i] = null;
            }
        }

        Loadedpanels[Controls.Length] = Panels[0];


        Panels[0].SetActive(false);



        if (Loading.activeInHierarchy)
        {
            Loading.SetActive(false);
        }
        else
        {
            Loadedpanels[Controls.Length + 1] = null;
        }


        if (Map.activeInHierarchy)
        {
            Map.SetActive(false);
        }

        if (Progressbarpanel.activeInHierarchy)
        {
            Progressbarpanel.SetActive(false);
        }
        else
        {
            Loadedpanels[Controls.Length + 3] = null;
        }
    }
    public void Resume()
    {
        trafficSound.SetActive(true);
        Map.SetActive(true);
        for (int i = 0; i <= Loadedpanels.Length - 1; i++)
        {
            if (Loadedpanels[i] != null)
            {
                Loadedpanels[i].SetActive(true);
            }

        }
        Time.timeScale = 1;
        Panels[3].SetActive(false);

    }
    public void Restart()
    {
        Time.timeScale = 1;
        // Reloads the scene at build index 1; timeScale is reset first because it carries over
        // scene loads.
        Application.LoadLevel(1);
        Map.SetActive(false);

    }

    public void Countinue()
    {



    }
    public void MainMenu()
    {
        Time.timeScale = 1;
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
        Map.SetActive(false);
    }

    public void Next()
    {
        Time.timeScale = 1;
        // Application.LoadLevel completes after this frame, so the LevelSelected increment below
        // is stored before the next scene reads it; e.g. from level 3, the next Start reads 4.
        PlayerPrefs.SetInt("lvlSelectiion", 1);
        Application.LoadLevel(0);
        PlayerPrefs.SetInt("LevelSelected", PlayerPrefs.GetInt("LevelSelected", 0) + 1);
    }

    public void DrivingControls()
    {
        // The toggle depends on the shown sprite's asset name, so renaming the image asset breaks it.
        if (Controlexaswitchbtn.GetComponent<Image>().overrideSprite.name == "Driving control .png1")
        {
            Controlexaswitchbtn.GetComponent<Image>().overrideSprite = Controlexaswitchimg[1];
            Previouscontrols.SetActive(true);
            Controlexaswitch.SetActive(false);
        }
        else if (Controlexaswitchbtn.GetComponent<Image>().overrideSprite.name == "Driving control .png")
        {

            // Remembers whichever of Controls[0] or Controls[3] is showing, so the other branch
            // can bring it back; if neither is active, the object remembered earlier is hidden.
            if (Controls[0].activeInHierarchy == true)
            {
                Previouscontrols = Controls[0];
            }
            else if (Controls[3].activeInHierarchy == true)
            {
                Previouscontrols = Controls[3];
            }
            
            Previouscontrols.SetActive(false);
            Controlexaswitch.SetActive(false);
            Controlexaswitchbtn.GetComponent<Image>().overrideSprite = Controlexaswitchimg[0];
        }
    }
}
