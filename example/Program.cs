// Plays the engine's part for one level: builds the scene in code, runs frames at a fixed step, acts
// as the player, the enemies and the runway would, and prints each change a player would see with
// the game time. Usage: dotnet run --project example -- [LEVEL 0-9] [AIRCRAFT 0-2] [crash]
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// int.Parse throws on non-numeric input; no range check is made here, and the usage line gives
// 0-9.
int level = args.Length > 0 ? int.Parse(args[0]) : 0;
int aircraftIndex = args.Length > 1 ? int.Parse(args[1]) : 0;
bool crash = args.Length > 2 && args[2] == "crash";
const float step = 0.01f;

GameScene s = GameScene.Build(level, aircraftIndex);
OtherScripts m = s.mission;
// An aircraft index past 2 yields null, and the propeller watch then prints "none".
RotatePropella propeller = s.propellers.ElementAtOrDefault(aircraftIndex);
string OnOff(GameObject g) => g.activeSelf ? "shown" : "hidden";
string Active(params GameObject[] all) => string.Join(", ", all.Where(g => g.activeSelf).Select(g => g.name).DefaultIfEmpty("none"));
string Name(Color c) => c.Equals(Color.white) ? "white" : c.Equals(Color.grey) ? "grey" : c.Equals(Color.black) ? "black" : c.ToString();

// Checked after every frame, or every so many seconds of game time; printed when they change.
List<(string name, float every, Func<string> value)> watches = new List<(string, float, Func<string>)>
{
    ("level root", 0f, () => Active(s.levels)),
    ("aircraft", 0f, () => Active(s.aircrafts) + " at " + s.aircraft.position + ", angles " + s.aircraft.eulerAngles),
    ("camera", 0f, () => s.aircraftCamera.position + ", angles " + s.aircraftCamera.eulerAngles),
    ("screen", 0f, () => Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full screen" : "")),
    ("platforms", 0f, () => Active(s.platform0, s.platform1)),
    ("skybox", 0f, () => RenderSettings.skybox ? RenderSettings.skybox.name : "none"),
    ("lights", 0f, () => Active(s.sun, s.stormLight)),
    ("rain", 0f, () => OnOff(s.rain)),
    ("ambient light", 0f, () => Name(RenderSettings.ambientLight)),
    ("speed shake", 0f, () => OnOff(s.speedShake)),
    ("speed slider", 0f, () => s.speed.value.ToString("F1") + (s.speed.interactable ? ", interactable" : "")),
    ("slider up-mark", 0f, () => OnOff(s.upMark)),
    ("label", 0f, () => s.label.gameObject.activeSelf ? "\"" + s.label.text + "\"" : "hidden"),
    ("instruction", 0f, () => s.instruction.gameObject.activeSelf ? "\"" + s.instruction.text + "\"" : "hidden"),
    ("Total", 0f, () => s.total.text),
    ("enemy-left slider", 0f, () => s.enemyLeft.value.ToString("F2")),
    ("steering", 0f, () => "direction " + m.direction + ", move " + m.move),
    ("sound", 0f, () => AudioListener.pause ? "paused" : "on"),
    ("cable label", 0f, () => OnOff(s.cableLabel)),
    ("parking", 0f, () => Active(s.parking)),
    ("landing markers", 0f, () => Active(s.marker1, s.marker2)),
    ("runway", 0f, () => Name(s.runway.color)),
    ("time scale", 0f, () => Time.timeScale.ToString()),
    ("game over screen", 0f, () => OnOff(s.gameOverScreen)),
    ("enemy jets", 0f, () => OnOff(s.enemies[0])),
    ("circler", 0f, () => "heading for waypoint " + s.circler.currentWaypoint),
    ("patrol", 0f, () => "heading for patrol point " + s.patrol.currentWaypoint),
    ("badge", 0.25f, () => s.badge.activeSelf ? s.badge.transform.position + ", scale " + s.badge.transform.localScale.x.ToString("F2") : "hidden"),
    ("propeller / circler / patrol / debris", 2f, () => (propeller ? propeller.transform.eulerAngles.ToString() : "none")
        + " / " + s.circler.transform.position + " / " + s.patrol.transform.position + " / " + s.debris.transform.position),
};
Dictionary<string, string> shown = new Dictionary<string, string>();
Dictionary<string, float> due = new Dictionary<string, float>();

bool crashed = false;
// cleared stays -1 until the level is cleared; end stays at MaxValue until a crash or success sets
// it.
float nextKill = 2f, cleared = -1f, end = float.MaxValue;
List<(float at, Action act)> events = new List<(float, Action)>
{
    (1f, () => { m.Right(); m.up(); m.ChangeInstruction("Follow the waypoints to the enemy base"); m.StartCoroutine(m.cabledestroy()); }),
    (3f, () => { s.speed.value = 0.5f; s.badge.SetActive(false); }),
    (4f, () => s.badge.SetActive(true)),
    (5f, () => GlovalScripts.soundBool = false),
    (6f, () => GlovalScripts.soundBool = true),
};
if (crash)
{
    // A crash stops the scripted kills and the clearing check below.
    events.Add((5f, () => { crashed = true; m.StartCoroutine(m.destroyinoke()); }));
    // End is set to 0, so the loop stops at the next check.
    events.Add((9f, () => end = 0f));
}

// Real time is used because level success sets timeScale to 0, which freezes game time.
while (Time.realtimeSinceStartup < end)
{
    Engine.Frame(step);
    // ToList allows removing while iterating. The 1e-4 slack absorbs drift from adding 0.01 steps.
    foreach ((float at, Action act) e in events.Where(e => Time.time >= e.at - 1e-4f).ToList())
    {
        events.Remove(e);
        e.act();
    }
    // One kill is reported every 2 s of game time while targets remain.
    if (!crashed && m.LevelTargetCount > 0 && Time.time >= nextKill - 1e-4f)
    {
        GlovalScripts.Denstorny_flag = true;
        nextKill += 2f;
    }
    if (!crashed && cleared < 0f && m.LevelTargetCount <= 0)
    {
        cleared = Time.time;
        // Landing is reported 9 s after clearing and success 1 s later; the run then ends after 6
        // s of real time.
        events.Add((cleared + 9f, () => GlovalScripts.landdingfindFlag = GlovalScripts.LanddingSuccesFlag = true));
        events.Add((cleared + 10f, () => { GlovalScripts.Levelsuccesflag = true; end = Time.realtimeSinceStartup + 6f; }));
    }
    foreach ((string name, float every, Func<string> value) w in watches)
    {
        // Watches with a period are skipped until due; those with period 0 run every frame.
        if (due.TryGetValue(w.name, out float at) && Time.time < at - 1e-4f) continue;
        due[w.name] = Time.time + w.every;
        string value = w.value();
        if (shown.TryGetValue(w.name, out string before) && before == value) continue;
        shown[w.name] = value;
        // When frozen, the real clock is shown because Time.time no longer moves.
        string clock = Time.timeScale == 0f ? " (real " + Time.realtimeSinceStartup.ToString("F2") + "s)" : "";
        Console.WriteLine("{0,6:F2}s{1}  {2}: {3}", Time.time, clock, w.name, value);
    }
}
