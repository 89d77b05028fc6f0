/*
 * Checks the mission controller: how Start sets up each level's scenery, aircraft and UI, how
 * kills reported through GlovalScripts.Denstorny_flag move the counters and texts, the landing,
 * success and storm phases, and the direct UI handlers and coroutines. Game-wide state lives in
 * GlovalScripts statics, so tests set those flags after Build and then run frames for the
 * controller to react. Coroutines are started by hand through StartCoroutine.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>OtherScripts in the example's scene.</summary>
public class MissionTests : SceneTests
{
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    public void StartSetsUpTheChosenLevel(int level)
    {
        Build(level);
        Run(0.01f);
        // Levels 3 to 5 are storm levels. For example, level 4 expects rain, the storm light and
        // sky, position (400,40,-500) and yaw 40.
        bool storm = level >= 3 && level <= 5;
        Assert.Equal(new[] { level }, Enumerable.Range(0, 10).Where(i => s.levels[i].activeSelf));
        Assert.Equal(new Vector3(100f * level, 40f, -500f), s.aircraft.position);
        Assert.Equal(s.aircraft.position, s.aircraftCamera.position);
        Assert.Equal(10f * level, s.aircraft.eulerAngles.y, 2);
        Assert.Equal(10f * level, s.aircraftCamera.eulerAngles.y, 2);
        Assert.Equal(GameScene.Targets[level], m.LevelTargetCount);
        Assert.True(s.platform0.activeSelf);
        Assert.Equal(level == 0, s.platform1.activeSelf);
        // Level 0 alone expects no skybox, the second platform and an interactable speed slider.
        Assert.Same(level == 0 ? null : storm ? s.stormSky : s.clearSky, RenderSettings.skybox);
        Assert.Equal(storm, s.stormLight.activeSelf);
        Assert.Equal(!storm, s.sun.activeSelf);
        Assert.Equal(storm, s.rain.activeSelf);
        Assert.Equal(level == 0, s.speed.interactable);
        Assert.Equal((1080, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.False(s.speedShake.activeSelf);
    }

    [Fact]
    public void OnlyTheChosenAircraftStaysActive()
    {
        Build(2, 1);
        Run(0.01f);
        Assert.Equal(new[] { false, true, false }, s.aircrafts.Select(a => a.activeSelf));

        Build(2, 1);
        // Set before the first frame, so the flag is already false when the controller starts.
        m.ActivateSelectedAircrafts = false;
        Run(0.01f);
        Assert.All(s.aircrafts, a => Assert.True(a.activeSelf));
    }

    [Fact]
    public void AReportedKillCountsOnceOnTheHud()
    {
        Build(1);
        Run(0.01f);
        GlovalScripts.Denstorny_flag = true;
        // Level 1 has four targets. One kill leaves 3, shows 1 / 4 and sets the slider to 3/4. The
        // flag comes back cleared, so the kill is consumed once.
        Run(0.05f);
        Assert.False(GlovalScripts.Denstorny_flag);
        Assert.Equal(3f, m.LevelTargetCount);
        Assert.Equal("1 / 4", s.total.text);
        Assert.Equal(0.75f, s.enemyLeft.value);
    }

    [Fact]
    public void TheLandingTextBlinksAndHidesOnceTheLandingIsReported()
    {
        Build(1);
        Run(0.01f);
        Assert.Equal("Enemies Are Coming For Revenge Kill Them.", s.label.text);
        Kill(4);
        Assert.Equal("Nice. Now land it on the Base Runway.", s.label.text);
        Assert.False(s.label.gameObject.activeSelf);
        // Right after the clearing kill the label is hidden, and it shows again 0.75 s later.
        // Finding the runway keeps it up; only landing success hides it.
        Run(0.75f);
        Assert.True(s.label.gameObject.activeSelf);
        Run(8f);
        Assert.True(s.label.gameObject.activeSelf);

        GlovalScripts.landdingfindFlag = true;
        Run(0.01f);
        Assert.True(s.label.gameObject.activeSelf);
        GlovalScripts.LanddingSuccesFlag = true;
        Run(0.01f);
        Assert.False(s.label.gameObject.activeSelf);
    }

    [Fact]
    public void LevelZeroShowsItsLandingTextWithoutBlinking()
    {
        Build(0);
        Run(0.01f);
        // Level 0 clears after three kills, and its text starts with a space.
        Kill(3);
        Assert.Equal(" Nice. Now land it on the Base Runway.", s.label.text);
        Run(1f);
        Assert.True(s.label.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(6, 5, "Now To Destroy The Ships")]
    [InlineData(7, 4, "Now Destroy The Nuclear Plant!")]
    [InlineData(8, 5, "Now Destory The Anti AirCrafts Guns")]
    [InlineData(9, 5, "Great Job Now Destroy the Base.")]
    public void TheMidMissionTextShowsAtItsExactCount(int level, int left, string text)
    {
        Build(level);
        Run(0.01f);
        // Kills one short. For example, level 7 with left 4 kills Targets[7]-5, and the next kill
        // must bring the text.
        Kill((int)GameScene.Targets[level] - left - 1);
        Assert.NotEqual(text, s.label.text);
        Kill();
        Assert.Equal(text, s.label.text);
    }

    [Fact]
    public void ClearingTheLevelStartsTheLandingPhase()
    {
        Build(2);
        Run(0.01f);
        // The fourth kill clears level 2 and brings up the parking spots, both markers and the
        // flag. The runway then alternates black and white every 0.7 s.
        Kill(3);
        Assert.False(s.marker1.activeSelf || s.parking[0].activeSelf);
        Kill();
        Run(0.01f);
        Assert.True(s.parking.All(p => p.activeSelf) && s.marker1.activeSelf && s.marker2.activeSelf);
        Assert.True(GlovalScripts.show_label_flag);
        Assert.Equal(Color.black, s.runway.color);
        Run(0.7f);
        Assert.Equal(Color.white, s.runway.color);
        Run(0.7f);
        Assert.Equal(Color.black, s.runway.color);
    }

    [Fact]
    public void LevelSuccessHidesTheLabelAndFreezesTime()
    {
        Build(6);
        Run(0.01f);
        GlovalScripts.Levelsuccesflag = true;
        Run(0.01f);
        Assert.False(s.label.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheStormFlashesEveryFiveSecondsOnlyInLevelsThreeToFive()
    {
        Build(5);
        // Level 5's ambient rests at 0.3 grey, flashes white just after 5 s, is grey by 5.35 s and
        // flashes again five seconds later. Level 6 never flashes.
        Run(4.9f);
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), RenderSettings.ambientLight);
        Run(0.15f);
        Assert.Equal(Color.white, RenderSettings.ambientLight);
        Run(0.3f);
        Assert.Equal(Color.grey, RenderSettings.ambientLight);
        Run(5f);
        Assert.Equal(Color.white, RenderSettings.ambientLight);

        Build(6);
        Run(6f);
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), RenderSettings.ambientLight);
    }

    [Fact]
    public void AfterTheFreezeTheStormGoesOnWhileTheGameOverWaitStalls()
    {
        Build(4);
        Run(0.01f);
        // 1100 frames give 11 s. flashes keeps only colour changes, eight of them white or grey,
        // while the game-over screen stays hidden under the zero time scale.
        m.StartCoroutine(m.destroyinoke());
        GlovalScripts.Levelsuccesflag = true;
        List<Color> flashes = new List<Color>();
        for (int i = 0; i < 1100; i++)
        {
            Engine.Frame(0.01f);
            if (flashes.Count == 0 || !flashes[flashes.Count - 1].Equals(RenderSettings.ambientLight)) flashes.Add(RenderSettings.ambientLight);
        }
        Assert.Equal(8, flashes.Count(c => c.Equals(Color.white) || c.Equals(Color.grey)));
        Assert.False(s.gameOverScreen.activeSelf);
    }

    [Fact]
    public void TheSoundSwitchPausesAndResumesTheListener()
    {
        Build(1);
        GlovalScripts.soundBool = false;
        Run(0.01f);
        Assert.True(AudioListener.pause);
        GlovalScripts.soundBool = true;
        Run(0.01f);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void TheThrottleHintShowsInLevelOneUntilTheSliderFirstReachesTwoTenths()
    {
        Build(1);
        Run(0.01f);
        Assert.True(s.upMark.activeSelf);
        // Reaching 0.2 hides the hint for good, even when the slider drops back.
        s.speed.value = 0.2f;
        Run(0.01f);
        Assert.False(s.upMark.activeSelf);
        s.speed.value = 0.1f;
        Run(0.01f);
        Assert.False(s.upMark.activeSelf);

        Build(2);
        Run(0.01f);
        Assert.False(s.upMark.activeSelf);
    }

    [Fact]
    public void TheSteeringButtonsSetDirectionAndMove()
    {
        Build(1);
        // These handlers act at once, with no frame run.
        m.Left();
        m.up();
        Assert.Equal((-1f, 1f), (m.direction, m.move));
        m.Right();
        m.reverse();
        Assert.Equal((1f, -1f), (m.direction, m.move));
        m.NoTurn();
        m.noup();
        Assert.Equal((0f, 0f), (m.direction, m.move));
    }

    [Fact]
    public void SetTransformRecordsTheAircraftsPoseAsASpawn()
    {
        Build(1);
        Run(0.01f);
        s.aircraft.position = new Vector3(1f, 2f, 3f);
        s.aircraft.eulerAngles = new Vector3(0f, 45f, 0f);
        // The pose is filed under Index, here slot 7. The yaw is compared to two places.
        m.Index = 7;
        m.SetTransform();
        Assert.Equal(new Vector3(1f, 2f, 3f), m.spawnPos[7]);
        Assert.Equal(45f, m.spawnRot[7].y, 2);
    }

    [Fact]
    public void GameOverShowsAfterThreeSecondsOfGameTime()
    {
        Build(1);
        Run(0.01f);
        m.StartCoroutine(m.destroyinoke());
        // With the setup frame, 2.96 s is before the three seconds and 3.06 s past them.
        Run(2.95f);
        Assert.False(s.gameOverScreen.activeSelf);
        Run(0.1f);
        Assert.True(s.gameOverScreen.activeSelf);
    }

    [Fact]
    public void TheCableLabelIsHiddenAfterThreeSecondsIfThereIsOne()
    {
        Build(1);
        Run(0.01f);
        m.StartCoroutine(m.cabledestroy());
        Run(2.95f);
        Assert.True(s.cableLabel.activeSelf);
        Run(0.1f);
        Assert.False(s.cableLabel.activeSelf);

        // This second run has no assertion, so its frames need only finish without an exception
        // reaching the test.
        m.StartCoroutine(m.cabledestroy());
        Run(3.1f);
    }

    [Fact]
    public void ChangeInstructionSetsAndShowsTheInstruction()
    {
        Build(1);
        m.ChangeInstruction("Climb");
        Assert.Equal("Climb", s.instruction.text);
        Assert.True(s.instruction.gameObject.activeSelf);
    }
}
