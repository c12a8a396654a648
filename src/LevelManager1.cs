/*
 * Runs one fire-truck level scene. At Start it shows the saved vehicle's model under
 * LevelTrucks[0] and asks GameController to run LM1, LM3 or LM4, chosen by level number. startwait
 * swaps in the drivable truck, shows the objective panel and pauses time, and StartGame then turns
 * on the driving controls, the timer and the cones. Update fills the Loading bar once the truck or
 * the Exa has arrived, then switches to the fire-fighting setup or to the closing camera. waterOn,
 * f1, f2 and f3 then start and tune the water and fire particles for the chosen vehicle and level.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every vehicle choice in this class uses the same three-way test on separate PlayerPrefs keys:
/// Vehicle0 == 0 first, then Vehicle1 == 1, then Vehicle2 == 2. The first match wins and later keys
/// are not read. If no key matches, the vehicle-specific step is skipped.
/// </summary>
public class LevelManager1 : MonoBehaviour {

	#region public variables
	/// <summary>
	/// Camera object exposed to the Inspector. It is not read by this class's methods.
	/// </summary>
	[Tooltip("Start Camera")]				 public GameObject StartCameras;
	/// <summary>
	/// Closing camera, activated only by EndLevel.
	/// </summary>
	[Tooltip("End Camera")]                  public GameObject EndCamera;

	/// <summary>
	/// Slots used by position. Index 0 holds one child model per vehicle (children 0, 1, 2). Index
	/// 2 is the truck whose pose truckPosChange copies. Indices 3, 4, 5 are switched on per vehicle
	/// when the truck arrives. Indices 6, 7, 8 are the drivable trucks per vehicle. The array
	/// therefore needs at least nine entries.
	/// </summary>
	[Tooltip("Levels Fire Trucks")]          public GameObject[] LevelTrucks;
    /// <summary>
    /// Activated by conesload 0.2 seconds after StartGame.
    /// </summary>
    [Tooltip("Levels Cones")]                public GameObject Cones;

    /// <summary>
    /// Progress bar for both arrivals. Update adds 0.2 per second to its fillAmount and treats 0.9
    /// as done, so a fill from 0 takes 4.5 seconds.
    /// </summary>
    [Tooltip("Loading Bar Image")]           public Image Loading;
    /// <summary>
    /// Only element 0 is used. conesload turns on its minimap item, and Update hides it when the
    /// truck arrives.
    /// </summary>
    [Tooltip("Next Position Button")]        public GameObject[] Reachpos;

    [Tooltip("Exa Camera")]                  public GameObject Exacamera;
    /// <summary>
    /// Shown together with WaterButton when the truck's loading bar completes.
    /// </summary>
    [Tooltip("Fire Extinguish Camera")]      public GameObject fireCamera;
    [Tooltip("Water Button")]                public GameObject WaterButton;
    /// <summary>
    /// One water effect per vehicle, indexed 0 to 2 like the vehicle keys. waterOn turns it on, and
    /// f2 and f3 tune its first child's particles.
    /// </summary>
    [Tooltip("Waterfall")]                   public GameObject[] Waterfall;

	[Tooltip("Fire Present In Buidling")]
    public GameObject fire;
    public GameObject smoke;
    /// <summary>
    /// Read each frame by Update. Start sets it false. While it is true and Controls[3] is active,
    /// the loading bar fills.
    /// </summary>
    public bool Truckreached;
    /// <summary>
    /// Read by Update to fill the loading bar for the Exa. Update clears it when the bar reaches
    /// 0.9, so the camera switch runs once per arrival.
    /// </summary>
    public bool Exareached;
    /// <summary>
    /// Update swaps rendering from cameraOld to cameraNew, and starts cameraNew's Animator, when
    /// the Exa's loading bar completes.
    /// </summary>
    public GameObject cameraNew, cameraOld;
	/// <summary>
	/// Set on the first startwait call so that the pause-and-objective block runs only once per
	/// scene load.
	/// </summary>
	bool skipbool;
	#endregion


	int i;
    /// <summary>
    /// Static handle to the latest started instance, assigned in Start.
    /// </summary>
    public static LevelManager1 _inst;
    /// <summary>
    /// Clears both arrival flags, publishes _inst, shows the saved vehicle's model under
    /// LevelTrucks[0], then passes control to GameController by level. Levels 0-4, 7, 8, 10, 12 and
    /// 13 call LM1. Levels 5 and 9 call LM3. Levels 6, 11 and 14 call LM4. Any other level number
    /// calls none of them, and no level calls more than one.
    /// </summary>
    void Start()
    {

        i = 0;
        Exareached = false;
        Truckreached = false;
       
        _inst = this;
		// PlayerPrefs.GetInt returns 0 for a missing key, so with nothing saved this first branch
		// is taken and vehicle 0's model is shown.
		if (PlayerPrefs.GetInt("Vehicle0") == 0)
		{
			
			LevelTrucks[0].transform.GetChild(0).gameObject.SetActive(true);
        }

		else if (PlayerPrefs.GetInt("Vehicle1") == 1)
		{
			
			LevelTrucks[0].transform.GetChild(1).gameObject.SetActive(true);
        }
		else if (PlayerPrefs.GetInt("Vehicle2") == 2)
		{
			LevelTrucks[0].transform.GetChild(2).gameObject.SetActive(true);
			}
			
        print("truck open");
        if (GameController._instance.LevelNo == 0 || GameController._instance.LevelNo == 1 || GameController._instance.LevelNo == 2 || GameController._instance.LevelNo == 3||
            GameController._instance.LevelNo == 4 || GameController._instance.LevelNo == 7 || GameController._instance.LevelNo == 8 || GameController._instance.LevelNo == 10 || GameController._instance.LevelNo == 12 || GameController._instance.LevelNo == 13)
        {
            GameController._instance.LM1();
            print("LM1");
        }
        if (GameController._instance.LevelNo == 5 || GameController._instance.LevelNo == 9)
        {
            GameController._instance.LM3();
        }
        if (GameController._instance.LevelNo == 6 || GameController._instance.LevelNo == 11 || GameController._instance.LevelNo == 14)
        {
            GameController._instance.LM4();

        }


        
    }
    /// <summary>
    /// Runs two independent checks each frame, the truck arrival and then the Exa arrival. Both
    /// share the single Loading bar, so its value can carry from one to the other.
    /// </summary>
    void Update()
    {
        // The branch stays live only while Controls[3] is active. Its completion step hides
        // Controls[3], so the swap below runs once per activation.
        if (Truckreached && GameController._instance.Controls[3].activeInHierarchy )
        {
            if (Loading.gameObject.activeInHierarchy == false )
            {
                Loading.gameObject.SetActive(true);
            }
            // Example: at 60 fps each frame adds about 0.0033, so reaching 0.9 from 0 takes 4.5
            // seconds. While Time.timeScale is 0, deltaTime is 0 and the bar does not move.
            Loading.fillAmount += Time.deltaTime*0.2f;
            if (Loading.fillAmount >= .9)
            {
                Loading.gameObject.SetActive(false);
                Reachpos[0].SetActive(false);
                // Hides the same vehicle model that Start showed, chosen by the same key order.
                if (PlayerPrefs.GetInt("Vehicle0") == 0)
                {

                    LevelTrucks[0].transform.GetChild(0).gameObject.SetActive(false);
                }

                else if (PlayerPrefs.GetInt("Vehicle1") == 1)
                {

                    LevelTrucks[0].transform.GetChild(1).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("Vehicle2") == 2)
                {
                    LevelTrucks[0].transform.GetChild(2).gameObject.SetActive(false);
                }
                print("truck[0] doing false");
                // Turns off driving: the control set, the driving camera and the current drivable
                // truck all go inactive before the parked truck model appears.
                GameController._instance.Controls[3].SetActive(false);
                GameController._instance.RCCCamera.SetActive(false);
                GameController._instance.Presentvahicle.SetActive(false);
				// Shows the parked model for the chosen vehicle (LevelTrucks 3, 4 or 5), which
				// waterOn later pairs with the matching Waterfall and joystick.
				if (PlayerPrefs.GetInt("Vehicle0") == 0)
				{
					LevelTrucks[3].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Vehicle1") == 1)
				{
					LevelTrucks[4].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Vehicle2") == 2)
				{
					LevelTrucks[5].SetActive(true);
				}

				fireCamera.SetActive(true);
                WaterButton.SetActive(true);
                // The bar is left at 0.2, not 0. Truckreached stays true, so the reset branch
                // below does not clear it, and a later Exa fill would start from 0.2 and need 3.5
                // seconds rather than 4.5.
                Loading.fillAmount = 0.2f;
                print("Done");
            }
        }
        else if (!(Truckreached) && !Exareached)
        {
            // Only clears the bar while neither the truck nor the Exa has arrived. While the truck
            // has arrived but Controls[3] is hidden, the bar keeps its value.
            Loading.fillAmount = 0;
        }


        // For EXA

        if (Exareached)
        {

            // Same fill rule as the truck branch. It runs in the same frame after it, so both
            // branches can add to the bar if both flags are set.
            if (Loading.gameObject.activeInHierarchy == false)
            {
                Loading.gameObject.SetActive(true);
            }
            Loading.fillAmount += Time.deltaTime * 0.2f;
            // Exareached is cleared once the bar passes 0.9, so complete() is scheduled once.
            if (Loading.fillAmount >= .9)
            {
                Exareached = false;
                Loading.gameObject.SetActive(false);
                cameraNew.GetComponent<Animator>().enabled = true;
                cameraNew.GetComponent<Camera>().enabled = true;
                // Rendering switches by enabling and disabling the Camera components, not by
                // activating objects, so both camera objects stay active.
                cameraOld.GetComponent<Camera>().enabled = false;
                // complete runs 7 seconds of scaled time later. If Time.timeScale is 0 in the
                // meantime, the call waits.
                Invoke("complete", 7);

                

            }

        }


    }

    /// <summary>
    /// Called when water is turned on. It shows the chosen vehicle's Waterfall, hides WaterButton,
    /// shows the progress panel, then enables that vehicle's joystick set (Controls 4, 5 or 6) and
    /// binds it to a pair of nozzle transforms. For level n, the X axis uses entry 2n and the Y
    /// axis entry 2n+1 of truckControl, truckControl2 or truckControl3. Level numbers above 14 get
    /// the waterfall but no joystick.
    /// </summary>
    public void waterOn()
    {
		if (PlayerPrefs.GetInt("Vehicle0") == 0)
		{
			Waterfall[0].SetActive(true);

		}
		else if (PlayerPrefs.GetInt("Vehicle1") == 1)
		{
			Waterfall[1].SetActive(true);

		}
		else if (PlayerPrefs.GetInt("Vehicle2") == 2)
		{
			Waterfall[2].SetActive(true);

		}
		WaterButton.SetActive(false);
        GameController._instance.Progressbarpanel.SetActive(true);
        // Level 0 uses pair entries 0 and 1. Each later block follows the same pattern with the
        // pair shifted by two per level.
        if (GameController._instance.LevelNo == 0)
        {
            if (PlayerPrefs.GetInt("Vehicle0") == 0) {
			GameController._instance.Controls[4].SetActive(true);
			GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[0].transform;
			GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[1].transform;
		} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
			GameController._instance.Controls[5].SetActive(true);
			GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[0].transform;
			GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[1].transform;
		} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
			GameController._instance.Controls[6].SetActive(true);
			GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[0].transform;
			GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[1].transform;
		}
        }
        if (GameController._instance.LevelNo == 1)
        {
            if (PlayerPrefs.GetInt("Vehicle0") == 0) {
			GameController._instance.Controls[4].SetActive(true);
			GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[2].transform;
			GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[3].transform;
		} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
			GameController._instance.Controls[5].SetActive(true);
			GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[2].transform;
			GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[3].transform;
		} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
			GameController._instance.Controls[6].SetActive(true);
			GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[2].transform;
			GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[3].transform;
		}
        }
        if (GameController._instance.LevelNo == 2)
        {
            if (PlayerPrefs.GetInt("Vehicle0") == 0) {
			GameController._instance.Controls[4].SetActive(true);
			GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[4].transform;
			GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[5].transform;
		} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
			GameController._instance.Controls[5].SetActive(true);
			GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[4].transform;
			GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[5].transform;
		} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
			GameController._instance.Controls[6].SetActive(true);
			GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[4].transform;
			GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[5].transform;
		}
        }
        if (GameController._instance.LevelNo == 3)
        {
            if (PlayerPrefs.GetInt("Vehicle0") == 0) {
			GameController._instance.Controls[4].SetActive(true);
			GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[6].transform;
			GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[7].transform;
		} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
			GameController._instance.Controls[5].SetActive(true);
			GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[6].transform;
			GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[7].transform;
		} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
			GameController._instance.Controls[6].SetActive(true);
			GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[6].transform;
			GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[7].transform;
		}
        }
        if (GameController._instance.LevelNo == 4)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[8].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[9].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[8].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[9].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[8].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[9].transform;
			}
		}
        // Example: level 5 gives 2×5 = 10 for X and 11 for Y, so vehicle 1 binds truckControl2[10]
        // and truckControl2[11].
        if (GameController._instance.LevelNo == 5)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[10].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[11].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[10].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[11].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[10].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[11].transform;
			}
		}
        if (GameController._instance.LevelNo == 6)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[12].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[13].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[12].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[13].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[12].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[13].transform;
			}
		}
        if (GameController._instance.LevelNo == 7)
        {

			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[14].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[15].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[14].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[15].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[14].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[15].transform;
			}
		}
        if (GameController._instance.LevelNo == 8)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[16].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[17].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[16].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[17].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[16].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[17].transform;
			}
		}
        if (GameController._instance.LevelNo == 9)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[18].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[19].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[18].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[19].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[18].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[19].transform;
			}
		}
        if (GameController._instance.LevelNo == 10)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[20].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[21].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[20].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[21].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[20].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[21].transform;
			}
		}
        if (GameController._instance.LevelNo == 11)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[22].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[23].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[22].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[23].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[22].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[23].transform;
			}
		}
        if (GameController._instance.LevelNo == 12)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[24].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[25].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[24].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[25].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[24].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[25].transform;
			}
		}
        if (GameController._instance.LevelNo == 13)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[26].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[27].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[26].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[27].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[26].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[27].transform;
			}

		}
        // Level 14 uses the highest pair, 28 and 29. Each truckControl array must hold at least 30
        // entries for every level to bind.
        if (GameController._instance.LevelNo == 14)
        {
			if (PlayerPrefs.GetInt("Vehicle0") == 0) {
				GameController._instance.Controls[4].SetActive(true);
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl[28].transform;
				GameController._instance.Controls[4].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl[29].transform;
			} else if (PlayerPrefs.GetInt("Vehicle1") == 1) {
				GameController._instance.Controls[5].SetActive(true);
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl2[28].transform;
				GameController._instance.Controls[5].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl2[29].transform;
			} else if (PlayerPrefs.GetInt("Vehicle2") == 2) {
				GameController._instance.Controls[6].SetActive(true);
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().XAxisTransform = GameController._instance.truckControl3[28].transform;
				GameController._instance.Controls[6].GetComponent<EasyJoystick>().YAxisTransform = GameController._instance.truckControl3[29].transform;
			}
		}
    }
    public void policeSoundOn()
    {
        
    }
    /// <summary>
    /// Sets the static GameController.comptri flag. Update schedules it 7 seconds after the Exa's
    /// bar completes.
    /// </summary>
    public void complete()
    {
        GameController.comptri = true;
    }
   
    /// <summary>
    /// Raises the fire's emission range to 80-150 particles.
    /// </summary>
    public void f1()
    {
        fire.GetComponent<EllipsoidParticleEmitter>().minEmission = 80;
        fire.GetComponent<EllipsoidParticleEmitter>().maxEmission = 150;
    }
    void fireFalse()
    {
        fire.SetActive(false);
    }
    /// <summary>
    /// Shrinks the fire's particle size to 1.4-1.5 with a negative size growth of -0.30, and boosts
    /// the chosen vehicle's water particles to 200-250 emission with sizes 0.2-0.7 and a growth of
    /// 0.9. Only the Waterfall's first child is changed.
    /// </summary>
    public void f2()
    {
        fire.GetComponent<EllipsoidParticleEmitter>().minSize = 1.4f;
        fire.GetComponent<EllipsoidParticleEmitter>().maxSize = 1.5f;
        fire.GetComponent<ParticleAnimator>().sizeGrow = -0.30f;
		if (PlayerPrefs.GetInt("Vehicle0") == 0)
		{
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<ParticleAnimator>().sizeGrow = 0.9f;
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxEmission = 250;
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minSize = 0.2f;
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxSize = 0.7f;

		}
		else if (PlayerPrefs.GetInt("Vehicle1") == 1)
		{
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<ParticleAnimator>().sizeGrow = 0.9f;
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxEmission = 250;
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minSize = 0.2f;
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxSize = 0.7f;

		}
		else if (PlayerPrefs.GetInt("Vehicle2") == 2)
		{
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<ParticleAnimator>().sizeGrow = 0.9f;
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxEmission = 250;
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minSize = 0.2f;
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxSize = 0.7f;

		}

	}
    void fire1False()
    {
       
    }
    /// <summary>
    /// A further stage after f2. Fire size drops to 1 with a stronger shrink of -0.64, and the
    /// water falls back to 150-200 emission, sizes 0.1-0.5 and a growth of 0.1. The Waterfall index
    /// follows the same vehicle keys.
    /// </summary>
    public void f3()
    {
        fire.GetComponent<EllipsoidParticleEmitter>().minSize = 1;
        fire.GetComponent<EllipsoidParticleEmitter>().maxSize = 1;
        fire.GetComponent<ParticleAnimator>().sizeGrow = -0.64f;
		if (PlayerPrefs.GetInt("Vehicle0") == 0)
		{
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<ParticleAnimator>().sizeGrow = 0.1f;
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minEmission = 150;
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxEmission = 200;
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minSize = 0.1f;
			Waterfall[0].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxSize = 0.5f;

		}
		else if (PlayerPrefs.GetInt("Vehicle1") == 1)
		{
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<ParticleAnimator>().sizeGrow = 0.1f;
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minEmission = 150;
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxEmission = 200;
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minSize = 0.1f;
			Waterfall[1].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxSize = 0.5f;

		}
		else if (PlayerPrefs.GetInt("Vehicle2") == 2)
		{
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<ParticleAnimator>().sizeGrow = 0.1f;
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minEmission = 150;
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxEmission = 200;
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().minSize = 0.1f;
			Waterfall[2].transform.GetChild(0).gameObject.GetComponent<EllipsoidParticleEmitter>().maxSize = 0.5f;

		}
	}

	/// <summary>
	/// Calls joystickOn on the GameController found in the scene by type, not through _instance,
	/// then shows the progress panel.
	/// </summary>
	public void cutternButton()
    {
        FindObjectOfType<GameController>().joystickOn();
        GameController._instance.Progressbarpanel.SetActive(true);
    }
    public void bladeRunFalse()
    {
    }
    public void bladeRunTrue()
    {
    }
    public void duststorm()
    {
    }
    public void duststorm1()
    {
    }
    /// <summary>
    /// Sets speed to 0 on every child of this object's first child, so each of those children needs
    /// a pedistriansmovementscript component.
    /// </summary>
    void StartAnim()
    {
        for (int a = 0; a <= gameObject.transform.GetChild(0).childCount - 1; a++)
        {
            gameObject.transform.GetChild(0).GetChild(a).gameObject.GetComponent<pedistriansmovementscript>().speed = 0;
        }

    }  
    /// <summary>
    /// Each level from 0 to 14 is listed in exactly one test, so truckPosChange runs once for those
    /// levels and not at all for others. After that, the first call only hides the skip button and
    /// the tagged start camera, records the drivable truck, shows the objective and pauses the
    /// game.
    /// </summary>
    public void startwait()
    {
        print("start start");
		if (GameController._instance.LevelNo == 0)
		{
			truckPosChange();
		}
		if (GameController._instance.LevelNo == 7)
		{
			truckPosChange();

		}
		if ((GameController._instance.LevelNo) == 1 || (GameController._instance.LevelNo == 8))
		{
			truckPosChange();

		}
		if ((GameController._instance.LevelNo == 2) || (GameController._instance.LevelNo == 12))
		{
			truckPosChange();

		}
		if ((GameController._instance.LevelNo == 3) || (GameController._instance.LevelNo == 13))
		{
			truckPosChange();

		}
		if ((GameController._instance.LevelNo == 4) || (GameController._instance.LevelNo == 10))
		{
			truckPosChange();

		}
		if ((GameController._instance.LevelNo == 5) || (GameController._instance.LevelNo == 9))
		{
			truckPosChange();

		}
		if ((GameController._instance.LevelNo == 6) || (GameController._instance.LevelNo == 11) || (GameController._instance.LevelNo == 14))
		{
			truckPosChange();

		}

		if (skipbool==false)
		{
			skipbool = true;
			GameController._instance.Skipbtn.SetActive(false);
			// FindGameObjectWithTag finds only active objects and returns null when none has the
			// tag, hence the null check.
			GameObject startCamera = GameObject.FindGameObjectWithTag("Startcamera");
			if (startCamera != null)
			{
				startCamera.SetActive(false);
			}
			
			print("calteza 1");
			// Records the same truck (LevelTrucks 6, 7 or 8) that truckPosChange just activated as
			// GameController's current vehicle, which Update later hides when the truck arrives.
			if (PlayerPrefs.GetInt("Vehicle0") == 0)
			{
				GameController._instance.Presentvahicle = LevelTrucks[6];
			}
			else if (PlayerPrefs.GetInt("Vehicle1") == 1)
			{
				GameController._instance.Presentvahicle = LevelTrucks[7];
			}
			else if (PlayerPrefs.GetInt("Vehicle2") == 2)
			{
				GameController._instance.Presentvahicle = LevelTrucks[8];
			}
			gameObject.transform.GetChild(1).gameObject.SetActive(true);
			// The objective text is indexed by LevelNo, so Objectivelevels needs an entry for
			// every level that reaches this point.
			GameController._instance.Objectivetxt.text = (GameController._instance.Objectivelevels[GameController._instance.LevelNo]).ToString();
			GameController._instance.Panels[4].SetActive(true);
			// Pausing with timeScale 0 stops deltaTime-driven work such as the loading bar and
			// delayed Invoke calls until the scale is raised again.
			Time.timeScale = 0;
			
		}
		
		
	}
	/// <summary>
	/// Moves the chosen vehicle's drivable truck to the pose of LevelTrucks[2], shows it and hides
	/// LevelTrucks[2]. The pose is copied before LevelTrucks[2] is hidden, and if no vehicle key
	/// matches, nothing moves.
	/// </summary>
	void truckPosChange()
	{
		if (PlayerPrefs.GetInt("Vehicle0") == 0)
		{
			print("000");
			LevelTrucks[6].transform.position = LevelTrucks[2].transform.position;
			LevelTrucks[6].transform.rotation = LevelTrucks[2].transform.rotation;
			LevelTrucks[6].SetActive(true);
			LevelTrucks[2].SetActive(false);

		}
		else if (PlayerPrefs.GetInt("Vehicle1") == 1)
		{
			print("111");
			LevelTrucks[7].transform.position = LevelTrucks[2].transform.position;
			LevelTrucks[7].transform.rotation = LevelTrucks[2].transform.rotation;
			LevelTrucks[7].SetActive(true);
			LevelTrucks[2].SetActive(false);
		}
		else if (PlayerPrefs.GetInt("Vehicle2") == 2)
		{
			print("222");
			LevelTrucks[8].transform.position = LevelTrucks[2].transform.position;
			LevelTrucks[8].transform.rotation = LevelTrucks[2].transform.rotation;
			LevelTrucks[8].SetActive(true);
			LevelTrucks[2].SetActive(false);

		}
	}
	/// <summary>
	/// Second step after startwait. It shows Panels[0], starts the level timer from
	/// Leveltime[LevelNo], hides the objective child that startwait showed, and enables the driving
	/// controls, camera and collision bar. Controls[3] being active is what lets Update's truck
	/// branch fill the bar.
	/// </summary>
	public void StartGame()
    {
        GameController._instance.Panels[0].SetActive(true);
        GameController.timestart = true;
        GameController._instance.timecounter = GameController._instance.Leveltime[GameController._instance.LevelNo];
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
		GameController._instance.Controls[3].SetActive(true);
		GameController._instance.RCCCamera.SetActive(true);
        GameController._instance.Collissionbar.SetActive(true);
        // The cones and minimap marker appear 0.2 seconds of scaled time later, and only once time
        // is running.
        Invoke("conesload", 0.2f);
    }
    /// <summary>
    /// Shows the cones and enables the minimap item on the first Reachpos entry, the same entry
    /// Update hides on arrival.
    /// </summary>
    void conesload()
    {
        Cones.SetActive(true);
        Reachpos[0].gameObject.GetComponent<bl_MiniMapItem>().enabled = true;
    }





    void EndLevel()
    {
        EndCamera.SetActive(true);
    }
}
