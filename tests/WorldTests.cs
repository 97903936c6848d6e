/*
 * Plays level 1 through a Play harness and checks world behaviour frame by frame: an attacking
 * helicopter, a rocket hit, patrolling and walking enemies, an ammo kit, the player switch, kill
 * achievements and trigger logging. Each test builds its own Play in a using block, so it is
 * disposed when the test ends. Each test starts the level, drives time with "frames N" commands,
 * repositions objects with "move" and presses buttons with Click. It then reads state through Get,
 * Find, Engine.Find, PlayerPrefs and the text collected in Out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void AttackingHelicopterClosesInAndShootsUntilGameOver()
    {
        using Play play = new Play();
        play.StartLevel(1);
        GamePlay game = play.Get<GamePlay>("GameManager");
        // Runs one frame at a time until the first hit lowers health from 1000, capped at 1200
        // frames so that a helicopter that never fires fails the asserts instead of looping
        // forever.
        for (int i = 0; i < 1200 && game.playerHealth == 1000; i++) play.Run("frames 1");
        // One hit takes 5 points: 1000 becomes 995.
        Assert.Equal(995, game.playerHealth);
        Assert.True(Vector3.Distance(Engine.Find("Apache").transform.position, new Vector3()) < 60);
        // The bullet leaves at bulletSpeed * fixedDeltaTime whatever the distance.
        Assert.Equal(320, Engine.Find("Bullet(Clone)").rigidbody.velocity.magnitude, 1);
        Assert.NotNull(play.Find("blood"));
        // The next 29 frames bring no second hit and the 30th does (995 to 990), which pins the
        // gap between shots at 30 frames.
        play.Run("frames 29");
        Assert.Equal(995, game.playerHealth);
        play.Run("frames 1");
        Assert.Equal(990, game.playerHealth);
        Assert.Equal(237.6, play.Find("").rect.width, 3);

        // Over 6000 more frames the repeated hits must end the game, and exactly one interstitial
        // ad line may appear in the output.
        play.Run("frames 6000");
        Assert.NotNull(play.Find("GAME OVER"));
        Assert.Single(Regex.Matches(play.Out.ToString(), "Ads: interstitial .* shown"));

        // Once the player it aims at is switched out, its ray hits nothing: it holds fire and goes on.
        using Play switched = new Play();
        switched.StartLevel(1);
        switched.Click("style 9");
        switched.Run("frames 1200");
        // After 1200 frames with the other player active, health is still 1000 and no exception
        // text was logged.
        Assert.Equal(1000, switched.Get<GamePlay>("GameManager").playerHealth);
        Assert.DoesNotContain("Exception", switched.Out.ToString());
    }

    [Fact]
    public void RocketDownsTheHelicopterOnce()
    {
        using Play play = new Play("int apachi 2");
        play.StartLevel(1);
        // Starting from the "int apachi 2" setup, one rocket hit must show 0500, disable the
        // attack component, turn on gravity, retag the helicopter tower1, light Fire and raise
        // apachi to 3.
        play.Rocket();
        GameObject heli = Engine.Find("Apache");
        Assert.NotNull(play.Find("0500"));
        Assert.False(heli.GetComponent<HeliActivationAttack>().enabled);
        Assert.True(heli.rigidbody.useGravity);
        Assert.Equal("tower1", heli.tag);
        Assert.True(Engine.Find("Fire").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("apachi"));

        // After 300 frames the fire is out and the body's material is the burnt one.
        play.Run("frames 300");
        Assert.False(Engine.Find("Fire").activeSelf);
        Assert.Equal("burnt", Engine.Find("ApacheBody").renderer.material.name);

        // A second rocket on the downed helicopter still shows 0500 but must not count again, so
        // apachi stays at 3.
        play.Rocket();
        Assert.NotNull(play.Find("0500"));
        Assert.Equal(3, PlayerPrefs.GetInt("apachi"));
    }

    [Fact]
    public void PatrolPointSendsThePatrollingHelicopterToAnotherPoint()
    {
        using Play play = new Play();
        play.StartLevel(1);
        HeliMovements heli = play.Get<HeliMovements>("Patroller");
        // routeDecision starts at 0, and one frame after the Patroller is moved to (-100, 30, 100)
        // it must differ from 0.
        Assert.Equal(0, heli.routeDecision);
        play.Run("move Patroller -100 30 100");
        play.Run("frames 1");
        Assert.NotEqual(0, heli.routeDecision);
    }

    [Fact]
    public void WalkerFollowsItsWaypointsOnTheGroundAndIsRemovedAfterTheLast()
    {
        using Play play = new Play();
        play.StartLevel(1);
        PatrolingEnemy walker = play.Get<PatrolingEnemy>("Walker");
        List<int> route = new List<int>();
        // Samples every 10 frames, at most 100 times, until Walker is gone. Its height must be 2
        // at each sample, and only changes of routeDecision are recorded, so the route must read
        // 1, 2, 3.
        for (int i = 0; i < 100 && Engine.Find("Walker") != null; i++)
        {
            Assert.Equal(2, walker.transform.position.y);
            if (route.LastOrDefault() != walker.routeDecision) route.Add(walker.routeDecision);
            play.Run("frames 10");
        }
        Assert.Equal(new[] { 1, 2, 3 }, route);
        Assert.Null(Engine.Find("Walker"));
    }

    [Fact]
    public void AmmoKitFillsTheGunsOnceWhenThePlayerIsInside()
    {
        using Play play = new Play();
        play.StartLevel(1);
        // pickgun is absent until the player has been moved to (40, 0, 40) and two frames have
        // run.
        Assert.Null(play.Find("pickgun"));
        play.Run("move Player 40 0 40");
        play.Run("frames 2");
        play.Click("pickgun");
        // After one click, Gun0 to Gun4 must hold these clips and packs, only Gun0 stays active,
        // GunIndex is 0 and the kit is hidden.
        Gun[] guns = Enumerable.Range(0, 5).Select(i => play.Get<Gun>("Gun" + i)).ToArray();
        Assert.Equal(new[] { 10, 10, 10, 15, 15 }, guns.Select(g => g.Clip));
        Assert.Equal(new[] { 30, 42, 60, 30, 30 }, guns.Select(g => g.AmmoPack));
        Assert.Equal(new[] { true, false, false, false, false }, guns.Select(g => g.gameObject.activeSelf));
        Assert.Equal(0, GunHanddle.GunIndex);
        Assert.False(Engine.Find("AmmoKit").activeSelf);
    }

    [Fact]
    public void SwitchButtonChangesThePlayerAndTheCameraFollowed()
    {
        using Play play = new Play();
        play.StartLevel(1);
        // Each "style 9" click swaps Player and Player2. One frame later, Follower sits at the
        // position of the matching camera.
        play.Click("style 9");
        play.Run("frames 1");
        Assert.True(Engine.Find("Player2").activeSelf);
        Assert.False(Engine.Find("Player").activeSelf);
        Assert.Equal(Engine.Find("Camera2").transform.position, Engine.Find("Follower").transform.position);

        play.Click("style 9");
        play.Run("frames 1");
        Assert.True(Engine.Find("Player").activeSelf);
        Assert.False(Engine.Find("Player2").activeSelf);
        Assert.Equal(Engine.Find("Camera1").transform.position, Engine.Find("Follower").transform.position);
    }

    [Fact]
    public void KillsReportTheirAchievementsOnceAndTheLeaderboardScore()
    {
        using Play play = new Play("int Kills 25");
        // With Kills at 25, 300 frames must report kill1, kill5, kill10 and kill20 exactly once
        // each and no kill50, and must post 25 to the kills leaderboard.
        play.StartLevel(1);
        play.Run("frames 300");
        string output = play.Out.ToString();
        foreach (string id in new[] { "kill1", "kill5", "kill10", "kill20" })
        {
            Assert.Single(Regex.Matches(output, "achievement " + id + " reported"));
        }
        Assert.DoesNotContain("achievement kill50 ", output);
        Assert.Contains("Social: score 25 reported to leaderboard kills", output);
    }

    [Fact]
    public void KnifeLogsWhatEntersAndSparksLogBothTags()
    {
        using Play play = new Play();
        play.StartLevel(1);
        // Moving the player to (-40, 0, 40) must log "Player" on its own line. Moving Sparks to
        // (500, -500, 500) must then log "Sparks" with "Rocket" on the next line.
        play.Run("move Player -40 0 40");
        play.Run("frames 1");
        play.Run("move Sparks 500 -500 500");
        play.Run("frames 1");
        string[] lines = play.Out.ToString().Split(Environment.NewLine);
        Assert.Contains("Player", lines);
        Assert.Contains("Sparks" + Environment.NewLine + "Rocket", play.Out.ToString());
    }
}
