/*
 * Plays the game end to end through Session, which restarts the host with the scripts' static
 * fields reset, runs text commands and returns what they printed. Each test starts its own Session
 * and asserts on substrings of the screen and object dumps, or on numbers that Session.Bar and
 * Session.Shown parse out of them. Money starts at 50 and the clock at 08:00 on day 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test a job of ../shared/JOBS.md, each played through the host from a fresh start.</summary>
public class JobTests
{
    /// <summary>
    /// Health starts full and thirst at 11; the regex accepts any start for the other bars as long
    /// as it is out of 24 and white.
    /// </summary>
    [Fact]
    public void StartShowsNameClockMoneyAndVitals()
    {
        string screen = new Session().Do("screen");
        Assert.Contains("PlayerName(Clone): \"Sam\"", screen);
        Assert.Contains("ClockText(Clone): \"08:00 - Day: 1\"", screen);
        Assert.Contains("Amount: \"50\"", screen);
        foreach (string bar in new[] { "Health", "Thirst", "Hunger", "Urine", "Alcohol", "Fatigue" })
            Assert.Matches(bar + @"Bar\(Clone\): [\d.]+/24.00 white", screen);
        Assert.Contains("HealthBar(Clone): 24.00/24.00", screen);
        Assert.Contains("ThirstBar(Clone): 11.00/24.00", screen);
    }

    [Fact]
    public void WalkJumpAndCrouch()
    {
        Session game = new Session();
        game.Do("move 1 0 1");
        Assert.Equal(3f, game.Shown("Player").x, 1);
        game.Do("press Jump");
        Assert.True(game.Shown("Player").y > 0.1f);
        game.Do("wait 2");
        Assert.Equal(0f, game.Shown("Player").y, 2);

        // A standing move ends at x 3; crouched, the same move adds only 1.5, and after Crouch is
        // pressed again it adds 3 once more, reaching 7.5 with the camera back at 2.5.
        game.Do("press Crouch", "wait 1");
        Assert.True(game.Shown("Main Camera").y < 2f);
        Assert.Contains("height=1.", game.Do("show Player"));
        game.Do("move 1 0 1");
        Assert.Equal(4.5f, game.Shown("Player").x, 1);
        game.Do("press Crouch", "move 1 0 1");
        Assert.Equal(7.5f, game.Shown("Player").x, 1);
        Assert.Equal(2.5f, game.Shown("Main Camera").y, 2);
    }

    [Fact]
    public void MouseTurnsTheBodyAndTiltsTheCameraWithinNinetyDegrees()
    {
        // Mouse input is doubled: a horizontal 45 yields a yaw of 90 and a vertical 10 tilts the
        // camera up 20, reported as 340, while a vertical -200 would pass 90 degrees down and
        // stops there.
        Session game = new Session();
        game.Do("turn 45 0");
        Assert.Equal(90f, game.Shown("Player", "rotation").y, 1);
        game.Do("turn 0 10");
        Assert.Equal(340f, game.Shown("Main Camera", "rotation").x, 1);
        game.Do("turn 0 -200");
        Assert.Equal(90f, game.Shown("Main Camera", "rotation").x, 1);
    }

    [Fact]
    public void PointingShowsTheLabel()
    {
        Session game = new Session();
        Assert.Contains("Text: \"Sandwich\"", game.Do("look Sandwich", "screen"));
        Assert.Contains("Text: \"'Buy' Beer\"", game.Do("look Shop/Beer Spot 3/Beer(Clone)", "screen"));
        // Pitching up by 60, doubled to 120 and held at the limit, points at nothing, so the label
        // text is gone.
        Assert.DoesNotContain("Background/Text", game.Do("turn 0 60", "screen"));

        // A bare collider on layer 6: looking at it must raise no exception and must not break the
        // sandwich label afterward.
        GameObject crate = new GameObject("Crate") { layer = 6 };
        crate.transform.position = new Vector3(-1.5f, 0.5f, -2f);
        crate.AddComponent<BoxCollider>();
        Assert.DoesNotContain("Exception", game.Do("look Crate"));
        Assert.Contains("Text: \"Sandwich\"", game.Do("look Sandwich", "screen"));
    }

    [Fact]
    public void BuyingTakesThePrice()
    {
        Session game = new Session();
        Assert.Contains("sound: Cash Register", game.Buy("Beer Spot 1"));
        string screen = game.Do("screen");
        Assert.Contains("Amount: \"45\"", screen);
        Assert.Contains("Text: \"Beer\"", screen);
    }

    [Fact]
    public void HoldChargeAndThrow()
    {
        // After a purchase the bottle stays on its shelf until Action takes it to HandPoint;
        // holding Alt and Action for 1.5 seconds fills the slider to 700, and the throw leaves at
        // speed 14 to the nearest unit.
        Session game = new Session();
        game.Buy("Beer Spot 1");
        Assert.Contains("parent HandPoint", game.Do("press Action", "show Beer(Clone)"));
        game.Do("turn -45 0");
        Assert.Contains("ChargeSlider(Clone): 700.00/700.00", game.Do("hold Alt Action 1.5", "screen"));
        Assert.Contains("parent none", game.Do("press Action", "show Beer(Clone)"));
        Assert.Equal(14f, game.Shown("Beer(Clone)", "velocity").magnitude, 0);
    }

    [Fact]
    public void DrinkingAndEatingChangeTheVitals()
    {
        // The drink takes thirst from its starting 11 to below 6 and the emptied bottle is
        // labelled 'Empty'; the eaten sandwich ends up in the Trash Bin.
        Session game = new Session();
        game.Buy("Beer Spot 1");
        Assert.Contains("sound: Drink", game.Do("press Action", "press Interaction"));
        Assert.Contains("sound: Burp", game.Do("wait 2.5"));
        Assert.True(game.Bar("Thirst") < 6f);
        Assert.True(game.Bar("Alcohol") > 4f);
        Assert.Contains("Text: \"'Empty' Beer\"", game.Do("look Beer(Clone)", "screen"));

        game.Do("look Sandwich", "press Action", "press Interaction", "wait 2.5");
        Assert.True(game.Bar("Hunger") < 4f);
        Assert.Contains("parent Trash Bin", game.Do("show Sandwich"));
    }

    [Fact]
    public void AHardHitBreaksTheBottle()
    {
        Session game = new Session();
        game.Buy("Beer Spot 1");
        // A vertical -50, doubled to 100 and held at 90, aims straight down, so the charged throw
        // hits hard enough to break: the beer is hidden under Trash Bin, a Broken Bottle clone
        // replaces it, and 60 seconds later that clone is binned too.
        string hit = game.Do("press Action", "turn 0 -50", "hold Alt Action 1.5", "press Action", "wait 0.5");
        Assert.Contains("sound: Bottle Hit Ground", hit);
        Assert.Contains("sound: Broken Bottle Hit Ground", hit);
        Assert.Contains("active False", game.Do("show Trash Bin/Beer(Clone)"));
        Assert.Contains("parent none", game.Do("show Broken Bottle(Clone)"));
        Assert.Contains("parent Trash Bin", game.Do("wait 60", "show Broken Bottle(Clone)"));
    }

    [Fact]
    public void AThrownBottleBreaksTheWindow()
    {
        Session game = new Session();
        game.Buy("Beer Spot 1");
        Assert.Contains("sound: Broken Window", game.Do("press Action", "look Window", "hold Alt Action 1.5", "press Action", "wait 1"));
        Assert.Contains("parent Trash Bin", game.Do("show Window"));
        Assert.Contains("active True", game.Do("show Broken Window(Clone)"));
    }

    [Fact]
    public void DoorAndWindowOpenAndClose()
    {
        Session game = new Session();
        Assert.Contains("isOpen=True", game.Do("look Door", "press Interaction", "show Door"));
        Assert.Contains("isOpen=False", game.Do("press Interaction", "show Door"));
        Assert.Contains("isOpen=True", game.Do("look Window", "press Interaction", "show Window"));
    }

    [Fact]
    public void SleepingMovesTheClockAndTheVitals()
    {
        Session game = new Session();
        game.Buy("Vodka Spot 1");
        // Five seconds make an in-game hour, so the 5.5 seconds waited put the clock past 09:00;
        // one sleep moves it to 13:, and three more add twelve hours, to 01: the next day, so each
        // sleep is four hours.
        game.Do("press Action", "press Interaction", "wait 1.5", "look Bed", "wait 4");
        float thirst = game.Bar("Thirst"), hunger = game.Bar("Hunger"), urine = game.Bar("Urine"), alcohol = game.Bar("Alcohol"), fatigue = game.Bar("Fatigue");
        Assert.Contains("ClockText(Clone): \"13:", game.Do("press Interaction", "wait 0.1", "screen"));
        Assert.True(game.Bar("Thirst") > thirst + 1.5f);
        Assert.True(game.Bar("Hunger") > hunger + 1.4f);
        Assert.True(game.Bar("Urine") > urine + 1.9f);
        Assert.True(game.Bar("Alcohol") < alcohol - 1.9f);
        Assert.True(game.Bar("Fatigue") < fatigue - 2f);
        Assert.Contains("ClockText(Clone): \"01:", game.Do("press Interaction", "press Interaction", "press Interaction", "wait 0.1", "screen"));
    }

    [Fact]
    public void TheClockRunsIntoTheNextDayAndFatigueRunsFasterWhileMoving()
    {
        // At five seconds an hour the 85 seconds waited and moved in all come to 17 hours, taking
        // 08:00 past midnight into day 2.
        Session game = new Session();
        Assert.Contains("\"09:00 - Day: 1\"", game.Do("wait 5", "screen"));
        float resting = game.Bar("Fatigue");
        game.Do("move 1 0 5");
        Assert.True(game.Bar("Fatigue") - resting > resting * 1.5f);
        Assert.Contains("- Day: 2\"", game.Do("wait 75", "screen"));
    }

    [Fact]
    public void TheShopRestocksAnEmptiedSpotAfterADay()
    {
        Session game = new Session();
        Assert.Contains("parent Vodka Spot 2", game.Do("show Shop/Vodka Spot 2/Vodka(Clone)"));
        game.Buy("Beer Spot 1");
        // The two presses pick the bought beer off its spot and drop it, leaving the spot empty.
        game.Do("press Action", "press Action");
        Assert.Contains("no object", game.Do("show Shop/Beer Spot 1/Beer(Clone)"));
        // Four four-hour sleeps from about 08:00 pass midnight into day 2, after which the emptied
        // spot holds a new Beer clone.
        game.Do("look Bed", "press Interaction", "press Interaction", "press Interaction", "press Interaction", "wait 0.1");
        Assert.Contains("parent Beer Spot 1", game.Do("show Shop/Beer Spot 1/Beer(Clone)"));
    }

    [Fact]
    public void VitalsRiseFasterWhileMovingAndUrineCanBeLet()
    {
        Session game = new Session();
        float thirst = game.Bar("Thirst"), hunger = game.Bar("Hunger"), urine = game.Bar("Urine");
        // Ten resting seconds give the baseline thirst gain; ten moving seconds must more than
        // double it.
        game.Do("wait 10");
        float rested = game.Bar("Thirst") - thirst;
        Assert.True(rested > 0.08f && game.Bar("Hunger") > hunger && game.Bar("Urine") > urine && game.Bar("Fatigue") > 0f);
        float before = game.Bar("Thirst");
        game.Do("move 1 0 10");
        Assert.True(game.Bar("Thirst") - before > 2 * rested);
        urine = game.Bar("Urine");
        game.Do("hold Piss 1", "wait 0.1");
        Assert.True(game.Bar("Urine") < urine - 2f);
    }

    [Fact]
    public void DeathStopsTheControlsAndShowsTheDeathScreen()
    {
        // The sandwich maxes thirst, which drains health at 3 a second (shown in RuleTests), so 14
        // seconds is enough to reach 0; afterward the cursor is free, PlayerInteraction is
        // disabled and mouse turns leave the yaw unchanged.
        Session game = new Session();
        string dead = game.Do("look Sandwich", "press Action", "press Interaction", "wait 14", "screen", "show Player");
        Assert.Contains("HealthBar(Clone): 0.00/24.00 red", dead);
        Assert.Matches("DeathScreen\\(Clone\\)/Message/Text: \"[^\"]+\"", dead);
        Assert.Contains("Restart/Text: \"Restart\"", dead);
        Assert.Contains("Exit/Text: \"Exit\"", dead);
        Assert.Contains("cursor: None, visible", dead);
        Assert.Contains("PlayerInteraction: player_so=Player playerCamera=Main Camera enabled=False", dead);
        float yaw = game.Shown("Player", "rotation").y;
        game.Do("turn 30 0");
        Assert.Equal(yaw, game.Shown("Player", "rotation").y, 2);
    }

    [Fact]
    public void RestartLoadsAFreshSceneAndExitEndsTheGame()
    {
        Session game = new Session();
        game.Do("look Sandwich", "press Action", "press Interaction", "wait 14", "click Restart");
        string fresh = game.Do("screen");
        Assert.Contains("HealthBar(Clone): 24.00/24.00 white", fresh);
        Assert.Contains("ThirstBar(Clone): 11.00/24.00", fresh);
        Assert.DoesNotContain("Restart/Text", fresh);
        Assert.Contains("cursor: Locked, hidden", fresh);

        // Exit is read from Engine.QuitRequested, after a second death in the restarted scene.
        game.Do("look Sandwich", "press Action", "press Interaction", "wait 14", "click Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheQuestIsAssignedCompletedAndRewarded()
    {
        Session game = new Session();
        Assert.Contains("Buy Quest Assigned", game.Do("look NPC", "press Interaction"));
        Assert.Contains("Title: \"Get Alcohol\" yellow", game.Do("screen"));
        // Six beers at 5 and a vodka at 15 spend 45 of the 50, and the seventh purchase completes
        // the goal.
        for (int spot = 1; spot <= 6; spot++) game.Buy("Beer Spot " + spot);
        Assert.Contains("Goal marked as completed.", game.Buy("Vodka Spot 1"));
        string reward = game.Do("look NPC", "press Interaction", "screen");
        Assert.Contains("Reward is added", reward);
        Assert.Contains("sound: Task Completed", reward);
        Assert.Contains("Title: \"Get Alcohol\" green", reward);
    }

    [Fact]
    public void ThePhoneOpensFreesTheCursorAndStopsMouseLook()
    {
        Session game = new Session();
        Assert.Contains("isOpen=True", game.Do("press Phone", "show PhoneUI"));
        Assert.Contains("cursor: None, visible", game.Do("screen"));
        game.Do("turn 45 0");
        Assert.Equal(0f, game.Shown("Player", "rotation").y, 1);
        Assert.Contains("isOpen=False", game.Do("press Phone", "show PhoneUI"));
        Assert.Contains("cursor: Locked, hidden", game.Do("screen"));
    }

    [Fact]
    public void TheLightsCycleEveryFiveSeconds()
    {
        Session game = new Session();
        string[] states = { "True True", "False True", "True False", "False False", "True True" };
        foreach (string state in states)
        {
            // Two lights step through four on/off states, one every five seconds, back to both on
            // after 20; the regex reads the active flags in print order.
            string shown = game.Do("show Light 0", "show Light 1");
            Assert.Equal(state, string.Join(" ", Regex.Matches(shown, "active (\\w+)").Select(m => m.Groups[1].Value)));
            game.Do("wait 5");
        }
    }

    [Fact]
    public void TheSpinnerTurnsItsSpeedInDegreesASecond()
    {
        Session game = new Session();
        Quaternion before = Quaternion.Euler(game.Shown("Spinner", "rotation"));
        game.Do("wait 1");
        Quaternion after = Quaternion.Euler(game.Shown("Spinner", "rotation"));
        // The angle between two unit quaternions is twice the arccosine of their dot; Abs treats q
        // and -q as one rotation, and Min(1, dot) keeps Acos defined when rounding pushes the dot
        // past 1.
        float dot = Math.Abs(before.x * after.x + before.y * after.y + before.z * after.z + before.w * after.w);
        Assert.Equal(3.0, 2 * Math.Acos(Math.Min(1f, dot)) * 180 / Math.PI, 0);
    }

    [Fact]
    public void TheDrinkSignPicksADrinkNameEveryThreeSeconds()
    {
        Session game = new Session();
        List<string> names = new List<string>();
        // 24 samples half a second apart span 12 seconds; with a pick every three seconds, that
        // window holds at most four switch points, and a repeated pick changes nothing.
        for (int i = 0; i < 24; i++) names.Add(Regex.Match(game.Do("show Drink Sign", "wait 0.5"), "m_objectName=\"([^\"]*)\"").Groups[1].Value);
        Assert.All(names, n => Assert.Contains(n, new[] { "Piss Light 5%", "Piss Strong 9%", "Piss Vodka 66%" }));
        Assert.True(names.Zip(names.Skip(1)).Count(p => p.First != p.Second) <= 4);
    }

    [Fact]
    public void PlayerPrefsBoolKeepsABoolAndGivesTheDefaultForAMissingKey()
    {
        PlayerPrefsBool.SetBool("tested", true);
        Assert.True(PlayerPrefsBool.GetBool("tested"));
        PlayerPrefsBool.SetBool("tested", false);
        // A stored false overrides a default of true; a key never set gives the default.
        Assert.False(PlayerPrefsBool.GetBool("tested", true));
        Assert.True(PlayerPrefsBool.GetBool("never set", true));
    }

    [Fact]
    public void ASausageOnTheGrillIsCooked()
    {
        Session game = new Session();
        game.Do("look Sausage", "press Action", "look Grill", "move 0 1 1", "look Grill");
        // (?m) lets ^ match at each printed line, so only a line beginning Sausage fails the first
        // check.
        Assert.DoesNotMatch("(?m)^Sausage", game.Do("wait 0.5"));
        Assert.Matches(@"Sausage \(x\d+\)", game.Do("press Action", "wait 1"));
    }
}
