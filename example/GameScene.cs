using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene, built in code as the engine would load it: the mission (OtherScripts) with every
/// object it drives, the aircraft and their propellers, two waypoint fliers, a debris piece and a
/// HUD badge.
/// </summary>
public class GameScene
{
    // Targets per level, enough to reach the mid-mission texts of levels 6 to 9.
    public static readonly float[] Targets = { 3f, 4f, 4f, 3f, 4f, 3f, 7f, 6f, 7f, 8f };

    public OtherScripts mission;
    public GameObject[] levels = new GameObject[10], aircrafts = new GameObject[3], parking = new GameObject[2];
    public GameObject platform0, platform1, sun, stormLight, rain, speedShake, upMark, marker1, marker2;
    public GameObject gameOverScreen, cableLabel, badge;
    public GameObject[] enemies = new GameObject[2];
    public Material clearSky, stormSky, runway;
    public Text label, total, instruction;
    public Slider enemyLeft, speed;
    public Transform aircraft, aircraftCamera;
    public RotatePropella[] propellers = new RotatePropella[3];
    public RunCircles circler;
    public RunCircles2 patrol;
    public PocBalScript debris;

    /// <summary>Sets the level and the aircraft as the menus would, then builds the scene afresh.</summary>
    public static GameScene Build(int level, int aircraftIndex)
    {
        // Called before the statics and any object are set, since Build is meant to start afresh
        // and the tests call it once per case.
        Engine.Clear();
        // Set before the mission exists; the tests find the chosen level and aircraft already in
        // place after the first frame.
        GlovalScripts.Gv_LevelNum = level;
        swipejhaz.aircraftIndex = aircraftIndex;
        GameScene s = new GameScene();
        // This grey is the resting ambient light that the storm tests compare against before and
        // after a flash.
        RenderSettings.ambientLight = new Color(0.3f, 0.3f, 0.3f);

        Vector3[] spawnPos = new Vector3[10], spawnRot = new Vector3[10];
        for (int i = 0; i < 10; i++)
        {
            s.levels[i] = new GameObject("Level " + i);
            // Level i spawns at x = 100·i with yaw 10·i. For example, level 3 spawns at (300, 40,
            // -500) facing 30°. StartSetsUpTheChosenLevel checks both values.
            spawnPos[i] = new Vector3(100f * i, 40f, -500f);
            spawnRot[i] = new Vector3(0f, 10f * i, 0f);
        }
        s.aircraft = new GameObject("Aircraft").transform;
        s.aircraftCamera = new GameObject("Aircraft Camera").transform;
        for (int i = 0; i < 3; i++)
        {
            s.aircrafts[i] = new GameObject("Jet " + i);
            s.aircrafts[i].transform.parent = s.aircraft;
            GameObject propeller = new GameObject("Propeller " + i);
            propeller.transform.parent = s.aircrafts[i].transform;
            s.propellers[i] = propeller.AddComponent<RotatePropella>();
            // Jet 0 spins about axis 0 and the others about axis 1. The propeller test expects jet
            // 0 to keep its up vector and jet 1 to keep its right vector.
            s.propellers[i].axis = i == 0 ? 0 : 1;
        }
        s.platform0 = new GameObject("Runway Platform");
        s.platform1 = new GameObject("Carrier Platform");
        s.clearSky = new Material { name = "Clear Sky" };
        s.stormSky = new Material { name = "Storm Sky" };
        s.runway = new Material { name = "Runway" };
        s.sun = new GameObject("Sun");
        // Hidden objects start inactive, so only what the mission shows afterwards becomes
        // visible.
        s.stormLight = Hidden("Storm Light");
        s.rain = Hidden("Rain");
        s.speedShake = new GameObject("Speed Shake");
        s.upMark = Hidden("Slider Up-Mark");
        s.marker1 = Hidden("Landing Marker 1");
        s.marker2 = Hidden("Landing Marker 2");
        s.parking[0] = Hidden("Parking Down 1");
        s.parking[1] = Hidden("Parking Down 2");
        s.label = new GameObject("Label").AddComponent<Text>();
        s.total = new GameObject("Total").AddComponent<Text>();
        s.instruction = Hidden("Instruction").AddComponent<Text>();
        s.enemyLeft = new GameObject("Enemy Left").AddComponent<Slider>();
        s.speed = new GameObject("Speed").AddComponent<Slider>();
        // Starts non-interactable; only level 0 turns the speed slider on.
        s.speed.interactable = false;
        s.gameOverScreen = Hidden("Game Over Screen");
        // The game-over wait shows this screen through GameUI, not through the mission.
        new GameObject("Game UI").AddComponent<GameUI>().gameOverScreen = s.gameOverScreen;
        // The mission gets no reference to this object, yet cabledestroy hides it, so keep the
        // name exactly as written.
        s.cableLabel = new GameObject("convey_lable_destroy");

        OtherScripts m = s.mission = new GameObject("Mission").AddComponent<OtherScripts>();
        m.Levels = s.levels;
        // The mission holds this same array, not a copy, so LevelTargetCount starts from
        // Targets[level].
        m.levelTargets = Targets;
        m.spawnPos = spawnPos;
        m.spawnRot = spawnRot;
        m.airCraft = s.aircraft;
        m.airCraftCamera = s.aircraftCamera;
        m.Aircrafts = s.aircrafts;
        // When true, only the jet at the chosen aircraft index stays active; when false, all three
        // stay on.
        m.ActivateSelectedAircrafts = true;
        // Index order matters: 0 is the clear runway setup and 1 is the storm or carrier
        // alternative, matching skyboxes and lights below.
        m.Platforms = new[] { s.platform0, s.platform1 };
        m.skyboxes = new[] { s.clearSky, s.stormSky };
        m.directionalLight = new[] { s.sun, s.stormLight };
        m.rain = s.rain;
        m.speedshashke = s.speedShake;
        m.sliderUpMark = s.upMark;
        m.LandingMarker1 = s.marker1;
        m.LandingMarker2 = s.marker2;
        m.parkingDown = s.parking;
        m.ChangRuckMaterial = s.runway;
        m.otherLabel = s.label;
        m.Total = s.total;
        m._instruction = s.instruction;
        m.enemyleft = s.enemyLeft;
        m.speedslider = s.speed;

        // A flier steering round three waypoints, with two enemy jets that show up on the way.
        GameObject[] marks = new GameObject[3];
        // Integer division i / 2 gives (0,10,0), (20,10,0) and (40,10,20), each inside a 16-unit
        // box.
        for (int i = 0; i < 3; i++) marks[i] = Waypoint("Waypoint " + i, new Vector3(20f * i, 10f, 20f * (i / 2)), 16f);
        s.enemies[0] = Hidden("Enemy Jet 1");
        s.enemies[1] = Hidden("Enemy Jet 2");
        GameObject flier = new GameObject("Circler");
        flier.transform.position = new Vector3(-15f, 10f, 0f);
        // Both fliers use a 2-unit box so they register touching a waypoint box.
        flier.AddComponent<Collider>().size = new Vector3(2f, 2f, 2f);
        s.circler = flier.AddComponent<RunCircles>();
        s.circler.speedFactor = 10f;
        s.circler.waypoint = marks;
        s.circler.enemyshow = s.enemies;
        s.circler.speed = s.speed;

        // A patrol flying a square loop far from the first flier's waypoints.
        GameObject[] loop = new GameObject[4];
        // The loop is a 30-unit square: (0,10,300), (30,10,300), (30,10,330), (0,10,330), with
        // 4-unit boxes.
        for (int i = 0; i < 4; i++) loop[i] = Waypoint("Patrol Point " + i, new Vector3(i == 1 || i == 2 ? 30f : 0f, 10f, i < 2 ? 300f : 330f), 4f);
        GameObject patrol = new GameObject("Patrol");
        patrol.transform.position = new Vector3(0f, 10f, 280f);
        patrol.AddComponent<Collider>().size = new Vector3(2f, 2f, 2f);
        // The patrol moves by velocity, so the test reads its speed from this body.
        patrol.AddComponent<Rigidbody>();
        s.patrol = patrol.AddComponent<RunCircles2>();
        s.patrol.speedFactor = 10f;
        s.patrol.waypoint = loop;

        GameObject piece = new GameObject("Debris");
        piece.transform.position = new Vector3(0f, 0f, -300f);
        // Mass 2 lets the test turn the first step's velocity back into the applied force.
        piece.AddComponent<Rigidbody>().mass = 2f;
        s.debris = piece.AddComponent<PocBalScript>();

        // The badge slides up and grows each time it is shown; PlayTween goes on last, as its
        // OnEnable restarts the tweens it finds.
        s.badge = new GameObject("Badge");
        s.badge.AddComponent<Image>();
        TweenPosition slide = s.badge.AddComponent<TweenPosition>();
        slide.from = new Vector3(0f, -60f, 0f);
        slide.to = new Vector3(0f, 0f, 0f);
        TweenScale grow = s.badge.AddComponent<TweenScale>();
        grow.from = new Vector3(0.5f, 0.5f, 0.5f);
        grow.to = Vector3.one;
        s.badge.AddComponent<PlayTween>();
        return s;
    }

    static GameObject Hidden(string name)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    static GameObject Waypoint(string name, Vector3 position, float size)
    {
        GameObject g = new GameObject(name);
        g.tag = "Waypoint";
        g.transform.position = position;
        g.AddComponent<Collider>().size = new Vector3(size, size, size);
        return g;
    }
}
