/*
 * Drives the built scene frame by frame and checks its moving parts: a propeller's spin, two
 * waypoint fliers, randomly pushed debris, and a badge whose position and scale ease in each time
 * it is shown. Each test starts from Build, advances time with Run, and reads results back through
 * s.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The propeller, the waypoint fliers, the debris and the badge's tweens.</summary>
public class FlierTests : SceneTests
{
    [Theory]
    [InlineData(0, 1f, 0f, 0f)]
    [InlineData(1, 0f, -1f, 0f)]
    public void ThePropellerSpinsFiveHundredDegreesASecondAboutItsAxis(int aircraft, float x, float y, float z)
    {
        // At 500 degrees a second, 0.18 s (18 frames) is a quarter turn. Aircraft 0 spins about
        // its up axis, so forward swings to (1,0,0). Aircraft 1 spins about its right axis, so
        // forward swings to (0,-1,0). The spin axis itself must not move.
        Build(0, aircraft);
        Transform propeller = s.propellers[aircraft].transform;
        Run(0.18f);
        Near(aircraft == 0 ? Vector3.up : Vector3.right, aircraft == 0 ? propeller.up : propeller.right);
        Near(new Vector3(x, y, z), propeller.forward);
    }

    [Fact]
    public void TheCirclerReachesItsWaypointsOneByOneAndStopsAtTheLast()
    {
        Build(1);
        Run(1f);
        Assert.Equal(1, s.circler.currentWaypoint);
        Assert.False(s.enemies[0].activeSelf);
        Run(5f);
        Assert.Equal(2, s.circler.currentWaypoint);
        Assert.True(s.enemies[0].activeSelf && s.enemies[1].activeSelf);
        Run(12f);
        Assert.Equal(2, s.circler.currentWaypoint);
        Assert.True((s.circler.waypoint[2].transform.position - s.circler.transform.position).magnitude < 0.5f);
    }

    [Fact]
    public void TheCirclerAdvancesAtMostOnceInOneAndAHalfSeconds()
    {
        Build(1);
        // Speed is zeroed so the teleports in Touch decide where the circler is.
        s.circler.speedFactor = 0f;
        Transform flier = s.circler.transform;
        void Touch(int waypoint)
        {
            // Moving far off first makes each call a fresh arrival on the waypoint.
            flier.position = new Vector3(0f, 500f, 0f);
            Run(0.01f);
            flier.position = s.circler.waypoint[waypoint].transform.position;
            Run(0.01f);
        }
        Touch(0);
        Assert.Equal(1, s.circler.currentWaypoint);
        Touch(1);
        Assert.Equal(1, s.circler.currentWaypoint);
        // After 1.5 s the second touch of waypoint 1 counts. Waypoint 2, the last one, is never
        // passed.
        Run(1.5f);
        Touch(1);
        Assert.Equal(2, s.circler.currentWaypoint);
        Run(1.5f);
        Touch(2);
        Assert.Equal(2, s.circler.currentWaypoint);
    }

    [Fact]
    public void ThePatrolLoopsBackToTheFirstWaypointAndIsDestroyedThereWhenSet()
    {
        Build(1);
        List<int> visits = new List<int>();
        // 1400 frames cover 14 s. visits keeps only changes, so the list shows a wrap from 3 back
        // to 0.
        for (int i = 0; i < 1400; i++)
        {
            Run(0.01f);
            if (visits.Count == 0 || visits[visits.Count - 1] != s.patrol.currentWaypoint) visits.Add(s.patrol.currentWaypoint);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, visits);
        Assert.Equal(10f, s.patrol.GetComponent<Rigidbody>().velocity.magnitude, 3);

        // Set as in the inspector, before Start.
        Build(1);
        s.patrol.destroy = true;
        // Destruction falls between 9.8 s and 10 s. Unity's bool conversion turns false once the
        // component is destroyed.
        Run(9.8f);
        Assert.True(s.patrol);
        Run(0.2f);
        Assert.False(s.patrol);
    }

    [Fact]
    public void TheDebrisIsPushedUpAndSidewaysWithinItsRanges()
    {
        for (int i = 0; i < 50; i++)
        {
            Build(1);
            Run(0.01f);
            Rigidbody body = s.debris.GetComponent<Rigidbody>();
            // The one-frame velocity times mass over the fixed step recovers the starting force.
            // The 50 rebuilds sample its random draw.
            Vector3 force = body.velocity * (body.mass / Time.fixedDeltaTime);
            Assert.InRange(force.x, -1000.01f, 999.01f);
            Assert.InRange(force.y, 999.99f, 3499.01f);
            Assert.InRange(force.z, -1000.01f, 999.01f);
            Assert.True(s.debris.transform.position.y > 0f);
        }
    }

    [Fact]
    public void ShowingTheBadgeAgainRestartsItsTweensFromTheStart()
    {
        Build(1);
        Run(1.1f);
        Near(Vector3.zero, s.badge.transform.position);
        s.badge.SetActive(false);
        Run(0.5f);
        s.badge.SetActive(true);
        // Re-enabling resets to (0,-60,0) and scale 0.5. At 0.5 s both are halfway, -30 and 0.75.
        Near(new Vector3(0f, -60f, 0f), s.badge.transform.position);
        Near(new Vector3(0.5f, 0.5f, 0.5f), s.badge.transform.localScale);
        Run(0.5f);
        Near(new Vector3(0f, -30f, 0f), s.badge.transform.position);
        Near(new Vector3(0.75f, 0.75f, 0.75f), s.badge.transform.localScale);
        Run(0.6f);
        Near(Vector3.zero, s.badge.transform.position);
        Near(Vector3.one, s.badge.transform.localScale);
        Assert.True(s.badge.GetComponent<UnityEngine.UI.Image>().enabled);
    }
}
