/*
 * Builds a fresh scene per test with the GlovalScripts statics reset, runs it in 0.01 s frames,
 * and compares vectors within 0.01.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds the example's scene afresh, with the game-wide state reset.</summary>
public abstract class SceneTests
{
    protected GameScene s;
    protected OtherScripts m => s.mission;

    protected void Build(int level, int aircraft = 0)
    {
        // Statics outlive a scene, so they are reset on every build, second builds included.
        GlovalScripts.show_label_flag = GlovalScripts.gloval_levelTargetOk = GlovalScripts.Denstorny_flag = false;
        GlovalScripts.landdingfindFlag = GlovalScripts.LanddingSuccesFlag = GlovalScripts.Levelsuccesflag = false;
        GlovalScripts.soundBool = true;
        s = GameScene.Build(level, aircraft);
    }

    /// <summary>Runs frames of 0.01 s for the given seconds.</summary>
    protected static void Run(float seconds)
    {
        // Rounding makes 0.18 s give 18 frames even if the quotient lands just under 18.
        for (int i = 0; i < Math.Round(seconds / 0.01f); i++) Engine.Frame(0.01f);
    }

    protected void Kill(int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            // One frame per kill lets each raised flag be read separately.
            GlovalScripts.Denstorny_flag = true;
            Run(0.01f);
        }
    }

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
}
