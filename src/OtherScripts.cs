/*
 * Sets up one of ten mission levels from GlovalScripts.Gv_LevelNum at start, then runs that
 * mission each frame: counting kills, changing the objective text, showing landing aids and
 * pausing once the level succeeds. Start enables the chosen aircraft and level object, places the
 * camera and aircraft at the stored spawn pose, and picks the skybox, lights and weather. Update
 * reads global flags that other code sets: Denstorny_flag for each kill, and Levelsuccesflag,
 * which hides the label and stops time. Objective text changes only inside a countdown window that
 * otherFlag opens, and each kill reopens it. When LevelTargetCount reaches zero, the landing
 * markers, parking objects and blinking material switch on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class OtherScripts : MonoBehaviour
{
    /// <summary>
    /// Found in Start with FindObjectOfType. destroyinoke calls GameOver on it, so a GameUI must
    /// exist in the scene by the time that coroutine finishes.
    /// </summary>
    GameUI gameUI = null;
    /// <summary>
    /// Length of one blink phase. blinkShade flips every 0.7 s, so a full black-then-white cycle
    /// takes 1.4 s.
    /// </summary>
    private float blinkTime = 0.7f;
    /// <summary>
    /// Level 0 counts this down each frame once the targets are cleared. After about 2 s it drops
    /// below zero, lvSuccessflag turns false and the level 0 success block stops repeating.
    /// </summary>
    private float lvshowtime = 2f;
    public int LevelNo;
    /// <summary>
    /// Length of the window in which objective text may change. It starts at the inspector value
    /// (10 s by default), is set to 6 s each time the window closes, and to 3 s when a success
    /// message is shown.
    /// </summary>
    public float firstOthershowtime = 10f;
    public bool lvSuccessflag = true;
    public bool ringTonguaFlag = false;
    int blinkShade = 0;
    public bool otherFlag = true;
    public GameObject TimeBomb;
    public static bool carrierdestroyflag = false;

    public GameObject rain;
    ETPlayer etplayer;
    AeroplaneUserControl4Axis aeroplaneControl;
    public GameObject[] Platforms;
    /// <summary>
    /// Target count per level, indexed by Gv_LevelNum; it needs an entry for every level number
    /// that Start handles.
    /// </summary>
    public float[] levelTargets;
    /// <summary>
    /// Targets left in the current level. Start loads it from levelTargets, and Update lowers it by
    /// one for each kill flag it sees. Zero starts the landing phase; levels 6 to 9 show a
    /// mid-mission line when exactly 5 or 4 remain.
    /// </summary>
    public float LevelTargetCount;
    public Transform airCraft;
    public Transform airCraftCamera;
    public bool textChangeFlag = false;
    public bool firstshowflag = false;
    public bool enemyOneKilledflag = false;
    public bool levelsSuccesfalg = false;
    public GameObject Destroyer;
    public GameObject ExciseAir;
    public Slider enemyleft;
    /// <summary>
    /// Starting target count, fixed after Start. The counter text and the enemyleft slider both
    /// measure progress against it.
    /// </summary>
    public float levelenemycount;
    public Slider speedslider;


    public Text otherLabel;
    public GameObject otherSprit;

    public GameObject speedshashke;
    public GameObject[] parkingDown;

    /// <summary>
    /// Set only for level 1. It is cleared for good in the first frame the speed slider reaches
    /// 0.2, so the hint mark can only appear before then.
    /// </summary>
    private bool showSliderUpMark;
    public GameObject sliderUpMark;

    public GameObject[] Levels;

    public GameObject LandingMarker1, LandingMarker2;

    public GameObject showcarrier;
    public Material ChangRuckMaterial;

    public Material[] skyboxes;
    public GameObject[] directionalLight;

    /// <summary>
    /// Guards the success branch in levels 1 to 9, so the landing message, the parking objects and
    /// the blinking text each start only once.
    /// </summary>
    bool _Show = true;

    public bool dummyshow = false;

    public GameObject[] Aircrafts;

    /// <summary>
    /// Stores the aircraft's current world position and Euler angles in slot Index of spawnPos and
    /// spawnRot, which Start reads for the level with that number. Vector3 is a struct, so the
    /// stored pose does not follow the aircraft's later movement.
    /// </summary>
    public void SetTransform()
    {
        spawnPos[Index] = airCraft.transform.position;
        spawnRot[Index] = airCraft.transform.eulerAngles;
    }

    void Start()
    {
        gameUI = (GameUI)FindObjectOfType(typeof(GameUI));
        // Forces a 1080 x 720 full-screen resolution every time this component starts.
        Screen.SetResolution(1080, 720, true);
        enemydestroy = 0;
        // tscale is static and so survives scene loads; it is set back to false here at every
        // start.
        tscale = false;

        // When enabled, only the aircraft whose array index equals swipejhaz.aircraftIndex stays
        // active. An index outside the array leaves every entry disabled.
        if (ActivateSelectedAircrafts)
        {
            for (int i = 0; i < Aircrafts.Length; i++)
            {
                if(swipejhaz.aircraftIndex == i)
                {
                    Aircrafts[i].SetActive(true);
                }
                else
                {
                    Aircrafts[i].SetActive(false);
                }
            }
        }
        GlovalScripts.show_label_flag = false;
        speedshashke.SetActive(false);

        etplayer = (ETPlayer)FindObjectOfType(typeof(ETPlayer));
        aeroplaneControl = (AeroplaneUserControl4Axis)FindObjectOfType(typeof(AeroplaneUserControl4Axis));
        otherFlag = true;
        firstshowflag = false;
        dummyshow = false;

        // The global target-reached flag is cleared so that every level starts with it false.
        GlovalScripts.gloval_levelTargetOk = false;

        // All level roots are hidden first, and the branch below then enables only the one for
        // Gv_LevelNum. Null entries are skipped here but not there.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (Levels[i] != null) Levels[i].SetActive(false);
        }

        // Each branch takes the target count, level root and spawn pose at index Gv_LevelNum, so
        // levelTargets, Levels, spawnPos and spawnRot need an entry there. A number outside 0 to 9
        // matches no branch: no level is shown and LevelTargetCount keeps its inspector value.
        // Only level 0 leaves Platforms and the skybox untouched and makes the speed slider
        // interactable.
        if (GlovalScripts.Gv_LevelNum == 0)
        {
            lvSuccessflag = true;
            firstshowflag = true;
            levelsSuccesfalg = true;
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            speedslider.interactable = true;
            // The camera and the aircraft get the same stored position and rotation, so both start
            // from one spawn point.
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
        }
        else if (GlovalScripts.Gv_LevelNum == 1)
        {
            Platforms[0].SetActive(true);
            Platforms[1].SetActive(false);
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            lvSuccessflag = true;
            firstshowflag = true;
            // Only level 1 arms the low-speed hint mark, which Update shows while the speed slider
            // is below 0.2.
            showSliderUpMark = true;
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            levelsSuccesfalg = true;

            RenderSettings.skybox = skyboxes[0];
        }
        else if (GlovalScripts.Gv_LevelNum == 2)
        {
            Platforms[0].SetActive(true);
            Platforms[1].SetActive(false);
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            lvSuccessflag = true;
            firstshowflag = true;
            levelsSuccesfalg = true;
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            RenderSettings.skybox = skyboxes[0];
        }
        else if (GlovalScripts.Gv_LevelNum == 3)
        {
            Platforms[0].SetActive(true);
            Platforms[1].SetActive(false);
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            lvSuccessflag = true;
            firstshowflag = true;
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            levelsSuccesfalg = true;
            // Levels 3 to 5 switch to the second directional light, skybox 1 and rain, and start
            // the repeating lightning flashes. Levels 1, 2 and 6 to 9 use skybox 0.
            directionalLight[0].SetActive(false);
            directionalLight[1].SetActive(true);
            RenderSettings.skybox = skyboxes[1];
            rain.SetActive(true);
            StartCoroutine(lightningeffect());
        }
        else if (GlovalScripts.Gv_LevelNum == 4)
        {
            Platforms[0].SetActive(true);
            Platforms[1].SetActive(false);
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            lvSuccessflag = true;
            firstshowflag = true;
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            levelsSuccesfalg = true;
            directionalLight[0].SetActive(false);
            directionalLight[1].SetActive(true);
            rain.gameObject.SetActive(true);
            StartCoroutine(lightningeffect());
            RenderSettings.skybox = skyboxes[1];
        }
        else if (GlovalScripts.Gv_LevelNum == 5)
        {
            Platforms[0].SetActive(true);
            Platforms[1].SetActive(false);
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            firstshowflag = true;
            lvSuccessflag = true;
            levelsSuccesfalg = true;
            rain.SetActive(true);
            StartCoroutine(lightningeffect());
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            RenderSettings.skybox = skyboxes[1];
            directionalLight[0].SetActive(false);
            directionalLight[1].SetActive(true);
        }
        else if (GlovalScripts.Gv_LevelNum == 6)
        {
            Platforms[0].SetActive(true);
            Platforms[1].SetActive(false);
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            lvSuccessflag = true;
            firstshowflag = true;
            levelsSuccesfalg = true;
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            RenderSettings.skybox = skyboxes[0];

        }
        else if (GlovalScripts.Gv_LevelNum == 7)
        {
            Platforms[0].SetActive(true);
            Platforms[1].SetActive(false);
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            lvSuccessflag = true;
            firstshowflag = true;
            levelsSuccesfalg = true;
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            RenderSettings.skybox = skyboxes[0];
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
        }
        else if (GlovalScripts.Gv_LevelNum == 8)
        {
            Platforms[0].SetActive(true);
            Platforms[1].SetActive(false);
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            lvSuccessflag = true;
            firstshowflag = true;
            levelsSuccesfalg = true;
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            RenderSettings.skybox = skyboxes[0];
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
        }
        else if (GlovalScripts.Gv_LevelNum == 9)
        {
            Platforms[0].SetActive(true);
            Platforms[1].SetActive(false);
            LevelTargetCount = levelTargets[GlovalScripts.Gv_LevelNum];
            lvSuccessflag = true;
            firstshowflag = true;
            levelsSuccesfalg = true;
            Levels[GlovalScripts.Gv_LevelNum].SetActive(true);
            RenderSettings.skybox = skyboxes[0];
            airCraftCamera.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraftCamera.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
            airCraft.position = spawnPos[GlovalScripts.Gv_LevelNum];
            airCraft.eulerAngles = spawnRot[GlovalScripts.Gv_LevelNum];
        }
        // Fixes the total before any kills so that later progress is measured against it. The text
        // set next is replaced on the first Update, which writes kills / total.
        levelenemycount = LevelTargetCount;
        Total.text = levelenemycount + " / " + enemydestroy;
    }

    /// <summary>
    /// Waits 3 s of scaled time, so it stalls while Time.timeScale is 0, then hides the object
    /// named convey_lable_destroy. GameObject.Find returns only active objects, so nothing happens
    /// if that object is already hidden or absent.
    /// </summary>
    public System.Collections.IEnumerator cabledestroy()
    {
        yield return new WaitForSeconds(3f);
        if (GameObject.Find("convey_lable_destroy"))
        {
            GameObject.Find("convey_lable_destroy").SetActive(false);
        }
    }

    public Text Total;
    public int enemydestroy;
    /// <summary>
    /// Static, so one value is shared by all instances and kept across scene loads until Start
    /// resets it.
    /// </summary>
    public static bool tscale = false;
    public GameObject secondslider;
    public GameObject firstsliderbg;
    public Sprite sliderimage;

    /// <summary>
    /// Left, Right and NoTurn set direction to -1, 1 or 0; up, reverse and noup set move the same
    /// way. The most recent call decides the value.
    /// </summary>
    public void Left()
    {
        direction = -1f;

    }

    public void Right()
    {
        direction = 1f;
    }

    public void NoTurn()
    {
        direction = 0f;
    }

    public void up()
    {
        move = 1f;
    }

    public void reverse()
    {
        move = -1f;
    }

    public void noup()
    {
        move = 0f;

    }

    public float direction;
    public float move;
    public GameObject jhaazcamera;

    public bool ActivateSelectedAircrafts;
    public Vector3[] spawnPos, spawnRot;
    public int Index;

    /// <summary>
    /// Runs on real time, so the flashes continue even after Update sets Time.timeScale to 0. After
    /// 5 s it switches the ambient light white, grey, white, grey at 0.1 s steps, so one cycle
    /// takes about 5.3 s.
    /// </summary>
    public System.Collections.IEnumerator lightningeffect()
    {
        yield return new WaitForSecondsRealtime(5f);
        RenderSettings.ambientLight = Color.white;
        yield return new WaitForSecondsRealtime(0.1f);
        RenderSettings.ambientLight = Color.grey;
        yield return new WaitForSecondsRealtime(0.1f);
        RenderSettings.ambientLight = Color.white;
        yield return new WaitForSecondsRealtime(0.1f);
        RenderSettings.ambientLight = Color.grey;
        // Starting a fresh copy by name as the final step makes the effect repeat for as long as
        // this object keeps running coroutines.
        StartCoroutine("lightningeffect");
    }

    /// <summary>
    /// Waits 3 s of scaled time before calling GameOver, so a time scale of 0 holds the call back.
    /// </summary>
    public System.Collections.IEnumerator destroyinoke()
    {
        yield return new WaitForSeconds(3f);
        gameUI.GameOver();
    }

    public Animation lightning1, lightning2;

    public Light barylight;
    void Update()
    {
        // Shows kills over the level total; for example, two kills in a six-target level give "2 /
        // 6".
        Total.text = enemydestroy + " / " + levelenemycount;

        // The hint mark appears below 0.2 only while showSliderUpMark is still set. Reaching 0.2
        // clears the flag, so the mark does not return afterwards.
        if (speedslider.value < 0.2f)
        {
            if (showSliderUpMark)
            {
                sliderUpMark.SetActive(true);
            }
        }
        else
        {
            showSliderUpMark = false;
            sliderUpMark.SetActive(false);
        }


        // Other code raises this global flag for a kill, and it is consumed and cleared here.
        // Because it is a bool, each frame counts at most one kill. Setting otherFlag reopens the
        // text window so that messages tied to the kill count can appear.
        if (GlovalScripts.Denstorny_flag == true)
        {
            otherFlag = true;
            LevelTargetCount = LevelTargetCount - 1;
            enemydestroy++;
            GlovalScripts.Denstorny_flag = false;
        }

        // Hides the objective label once both landing flags are set.
        if (GlovalScripts.landdingfindFlag == true && GlovalScripts.LanddingSuccesFlag == true)
        {
            otherLabel.gameObject.SetActive(false);
        }

        // While otherFlag holds, textChangeFlag stays on and the countdown runs. When the
        // countdown expires, both flags drop, and the per-level text code below stops until a kill
        // or a success branch sets otherFlag again. Example: the first window lasts 10 s by
        // default and each later window 6 s.
        if (otherFlag == true)
        {
            textChangeFlag = true;
            firstOthershowtime = firstOthershowtime - Time.deltaTime;

            if (firstOthershowtime < 0)
            {
                otherFlag = false;
                firstOthershowtime = 6f;

                textChangeFlag = false;
            }
        }

        // Per-level text logic. The first frame shows the mission line and clears firstshowflag;
        // once no targets remain, the success branch shows the landing instruction. In levels 2,
        // 3, 8 and 9 the success check is an else branch, so it is skipped in any frame where the
        // earlier condition matched.
        if (textChangeFlag == true)
        {
            if (GlovalScripts.Gv_LevelNum == 0)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "Destroy The LightHouse And Eliminate The Enemies";
                    otherFlag = true;
                    firstshowflag = false;
                }

                // In level 0 this block runs every frame once the targets are cleared, resetting
                // the timer to 3 s each time; the other levels guard it with _Show so it runs once
                // and the blinking text starts only once.
                if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    lvshowtime = lvshowtime - Time.deltaTime;
                    if (lvshowtime < 0)
                    {
                        lvSuccessflag = false;
                    }
                    for (int i = 0; i < parkingDown.Length; i++)
                    {
                        parkingDown[i].SetActive(true);
                    }
                    otherFlag = true;
                    otherLabel.text = " Nice. Now land it on the Base Runway.";
                    firstOthershowtime = 3f;
                    // Raises the global label flag, which Start cleared, once the landing message
                    // is up.
                    GlovalScripts.show_label_flag = true;
                }
            }
            else if (GlovalScripts.Gv_LevelNum == 1)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "Enemies Are Coming For Revenge Kill Them.";
                    otherFlag = true;
                    firstshowflag = false;
                }

                if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    if (_Show == true)
                    {
                        _Show = false;
                        // With _Show cleared first, lvshowtime is reduced only once, so
                        // lvSuccessflag stays true in these levels.
                        lvshowtime = lvshowtime - Time.deltaTime;
                        if (lvshowtime < 0)
                        {
                            lvSuccessflag = false;
                        }
                        for (int i = 0; i < parkingDown.Length; i++)
                        {
                            parkingDown[i].SetActive(true);
                        }
                        otherFlag = true;
                        // ChangeText sets the message and starts the blinking coroutine. Because
                        // _Show is already cleared, this happens once per level.
                        ChangeText("Nice. Now land it on the Base Runway.");
                        firstOthershowtime = 3f;
                        GlovalScripts.show_label_flag = true;
                    }
                }
            }
            else if (GlovalScripts.Gv_LevelNum == 2)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "Find And Kill The Enemies.";
                    otherFlag = true;
                    firstshowflag = false;
                }
                else if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    if (_Show == true)
                    {
                        _Show = false;
                        lvshowtime = lvshowtime - Time.deltaTime;
                        if (lvshowtime < 0)
                        {
                            lvSuccessflag = false;
                        }
                        for (int i = 0; i < parkingDown.Length; i++)
                        {
                            parkingDown[i].SetActive(true);
                        }
                        otherFlag = true;
                        ChangeText("Nice. Now land it on the AirCraft Carrier");
                        firstOthershowtime = 3f;
                        GlovalScripts.show_label_flag = true;
                    }

                }
            }
            else if (GlovalScripts.Gv_LevelNum == 3)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "There Is An Incoming Threat Coming For Us Eleminate It!";
                    otherFlag = true;
                    firstshowflag = false;
                }
                else if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    if (_Show == true)
                    {
                        _Show = false;
                        lvshowtime = lvshowtime - Time.deltaTime;
                        if (lvshowtime < 0)
                        {
                            lvSuccessflag = false;
                        }
                        for (int i = 0; i < parkingDown.Length; i++)
                        {
                            parkingDown[i].SetActive(true);
                        }
                        otherFlag = true;
                        ChangeText("Nice. Now land it on the Base Runway.");
                        firstOthershowtime = 3f;
                        GlovalScripts.show_label_flag = true;
                    }
                }
            }
            else if (GlovalScripts.Gv_LevelNum == 4)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "Eliminate enemy helicopter and destroy the supply bridge";
                    firstshowflag = false;
                }
                if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    if (_Show == true)
                    {
                        _Show = false;
                        lvshowtime = lvshowtime - Time.deltaTime;
                        if (lvshowtime < 0)
                        {
                            lvSuccessflag = false;
                        }
                        for (int i = 0; i < parkingDown.Length; i++)
                        {
                            parkingDown[i].SetActive(true);
                        }
                        otherFlag = true;
                        ChangeText("Nice. Now land it on the Base Runway.");
                        firstOthershowtime = 3f;
                        GlovalScripts.show_label_flag = true;
                    }
                }
            }
            else if (GlovalScripts.Gv_LevelNum == 5)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "Find And Kill The Enemies";
                    firstshowflag = false;
                }

                if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    if (_Show == true)
                    {
                        _Show = false;
                        lvshowtime = lvshowtime - Time.deltaTime;
                        if (lvshowtime < 0)
                        {
                            lvSuccessflag = false;
                        }
                        for (int i = 0; i < parkingDown.Length; i++)
                        {
                            parkingDown[i].SetActive(true);
                        }
                        otherFlag = true;
                        ChangeText("Nice. Now land it on the Base Runway From Which You TakeOff");
                        firstOthershowtime = 3f;
                        GlovalScripts.show_label_flag = true;
                    }
                }
            }
            else if (GlovalScripts.Gv_LevelNum == 6)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "Clear The Enemy Base. Find And Kill The Enemies.";
                    firstshowflag = false;
                }

                // The mid-mission line appears when exactly 5 targets remain. No other branch
                // writes the label until the count reaches 0, so the line stays until the success
                // message replaces it.
                if (LevelTargetCount == 5)
                {
                    otherLabel.text = "Now To Destroy The Ships";
                    otherFlag = true;
                }

                if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    if (_Show == true)
                    {
                        _Show = false;
                        lvshowtime = lvshowtime - Time.deltaTime;
                        if (lvshowtime < 0)
                        {
                            lvSuccessflag = false;
                        }
                        for (int i = 0; i < parkingDown.Length; i++)
                        {
                            parkingDown[i].SetActive(true);
                        }
                        otherFlag = true;
                        ChangeText("Nice. Now land it on the Base Runway From Which You TakeOff");
                        firstOthershowtime = 3f;
                        GlovalScripts.show_label_flag = true;
                    }
                }
            }
            else if (GlovalScripts.Gv_LevelNum == 7)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "Find And Kill The Enemies And Destroy The Nuclear Plant!";
                    firstshowflag = false;
                }

                // Same pattern as level 6, but the mid-mission line triggers when 4 targets
                // remain.
                if (LevelTargetCount == 4)
                {
                    otherLabel.text = "Now Destroy The Nuclear Plant!";
                    otherFlag = true;
                }

                if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    if (_Show == true)
                    {
                        _Show = false;
                        lvshowtime = lvshowtime - Time.deltaTime;
                        if (lvshowtime < 0)
                        {
                            lvSuccessflag = false;
                        }
                        for (int i = 0; i < parkingDown.Length; i++)
                        {
                            parkingDown[i].SetActive(true);
                        }
                        otherFlag = true;
                        ChangeText("Nice. Now land it on the Base Runway From Which You TakeOff");
                        firstOthershowtime = 3f;
                        GlovalScripts.show_label_flag = true;
                    }
                }
            }
            else if (GlovalScripts.Gv_LevelNum == 8)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "Find and Destroy the Enemies";
                    firstshowflag = false;
                }

                if (LevelTargetCount == 5)
                {
                    otherLabel.text = "Now Destory The Anti AirCrafts Guns";
                    firstshowflag = false;
                    otherFlag = true;
                }
                else if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    if (_Show == true)
                    {
                        _Show = false;
                        lvshowtime = lvshowtime - Time.deltaTime;
                        if (lvshowtime < 0)
                        {
                            lvSuccessflag = false;
                        }
                        for (int i = 0; i < parkingDown.Length; i++)
                        {
                            parkingDown[i].SetActive(true);
                        }
                        otherFlag = true;
                        ChangeText("Nice. Now land it on the Base Runway, From Where You TakeOff!");
                        firstOthershowtime = 3f;
                        GlovalScripts.show_label_flag = true;
                    }
                }
            }
            else if (GlovalScripts.Gv_LevelNum == 9)
            {
                if (firstshowflag == true)
                {
                    otherLabel.text = "Kill The Enemies And Then Destroy The Base!";
                    firstshowflag = false;
                }

                if (LevelTargetCount == 5)
                {
                    otherLabel.text = "Great Job Now Destroy the Base.";
                    otherFlag = true;
                }
                else if (levelsSuccesfalg == true && LevelTargetCount == 0 && lvSuccessflag == true)
                {
                    if (_Show == true)
                    {
                        _Show = false;
                        lvshowtime = lvshowtime - Time.deltaTime;
                        if (lvshowtime < 0)
                        {
                            lvSuccessflag = false;
                        }
                        for (int i = 0; i < parkingDown.Length; i++)
                        {
                            parkingDown[i].SetActive(true);
                        }
                        otherFlag = true;
                        ChangeText("Nice. Now land it on the Base Runway.");
                        firstOthershowtime = 3f;
                        GlovalScripts.show_label_flag = true;
                    }
                }
            }
        }
        // Runs every frame once the targets are cleared, whether or not the text window is open.
        // The else-if turns on LandingMarker1 in one frame and LandingMarker2 in a later one.
        if (levelsSuccesfalg == true && LevelTargetCount == 0)
        {
            if (LandingMarker1.activeInHierarchy == false)
                LandingMarker1.gameObject.SetActive(true);
            else if (LandingMarker2.activeInHierarchy == false)
            {
                LandingMarker2.gameObject.SetActive(true);
            }
            // Each phase counts down 0.7 s; at 60 fps about 42 frames pass before blinkShade flips
            // and the timer resets.
            blinkTime = blinkTime - Time.deltaTime;
            if (blinkTime < 0)
            {
                if (blinkShade == 0)
                {
                    blinkTime = 0.7f;
                    blinkShade = 1;
                }
                else
                {
                    blinkTime = 0.7f;
                    blinkShade = 0;
                }
            }
            // blinkShade is only 0 or 1, giving black or white.
            ChangRuckMaterial.color = new Color(blinkShade, blinkShade, blinkShade);
        }

        // When the global success flag is set, the label is hidden and Time.timeScale becomes 0.
        // That freezes the deltaTime countdowns and WaitForSeconds coroutines here, but not the
        // real-time lightning loop.
        if (GlovalScripts.Levelsuccesflag == true)
        {
            otherLabel.gameObject.SetActive(false);
            Time.timeScale = 0;
        }
        // Fraction of targets left; for example, 3 of 6 gives 0.5, and the slider empties as kills
        // come in.
        enemyleft.value = LevelTargetCount / levelenemycount;

        // Audio pause mirrors GlovalScripts.soundBool every frame, so a change to that flag takes
        // effect on the next Update.
        if (!GlovalScripts.soundBool)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }

    }
    /// <summary>
    /// Sets the label text and starts a blink. A second call while a blink is running starts
    /// another coroutine that toggles the same label.
    /// </summary>
    public void ChangeText(string _Text)
    {
        otherLabel.text = _Text;
        StartCoroutine(_ChangeText());
    }
    IEnumerator _ChangeText()
    {
        // Eleven toggles 0.75 s apart take 8.25 s. Starting from visible, an odd number of toggles
        // leaves the label hidden, so the final line shows it again. The waits use scaled time and
        // pause while Time.timeScale is 0.
        for (int i = 0; i < 11; i++)
        {
            otherLabel.gameObject.SetActive(!otherLabel.gameObject.activeInHierarchy);
            yield return new WaitForSeconds(0.75f);
        }
        otherLabel.gameObject.SetActive(true);
    }

    public Text _instruction;

    /// <summary>
    /// Sets the instruction text and activates its object; nothing in this class hides it again.
    /// </summary>
    public void ChangeInstruction(string _Text)
    {
        _instruction.text = _Text;
        _instruction.gameObject.SetActive(true);
    }
}
