/*
 * Checks the rules the jobs rest on: refused purchases, soft hits and unbreakable bottles, health
 * drain from full bars, alcohol's pull on fatigue, which purchases the quest counts, and the delay
 * before the death screen's buttons work.
 */
using System.Linq;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on, played through the host.</summary>
public class RuleTests
{
    [Fact]
    public void APurchaseIsRefusedForWantOfMoneyAndAnUnboughtProductCannotBeHeld()
    {
        // Two vodkas at 15 and four beers at 5 spend exactly the 50, so the fifth beer is refused:
        // no register sound, money stays 0, and the bottle keeps its 'Buy' label and stays on its
        // spot even after Action.
        Session game = new Session();
        foreach (string spot in new[] { "Vodka Spot 1", "Vodka Spot 2", "Beer Spot 1", "Beer Spot 2", "Beer Spot 3", "Beer Spot 4" }) game.Buy(spot);
        string refused = game.Buy("Beer Spot 5") + game.Do("press Action", "screen", "show Shop/Beer Spot 5/Beer(Clone)");
        Assert.DoesNotContain("Cash Register", refused);
        Assert.Contains("Amount: \"0\"", refused);
        Assert.Contains("Text: \"'Buy' Beer\"", refused);
        Assert.Contains("parent Beer Spot 5", refused);
    }

    [Fact]
    public void ASoftHitOnlyClinksAndAPlasticBottleNeverBreaks()
    {
        Session game = new Session();
        game.Buy("Beer Spot 1");
        // Two presses without a charge drop the beer softly, which plays only the Empty Bottle
        // clink and leaves it whole; a Water bottle thrown straight down at full charge makes no
        // sound and leaves no Broken Bottle.
        string dropped = game.Do("press Action", "press Action", "wait 1.5", "show Beer(Clone)");
        Assert.Contains("sound: Empty Bottle Hit Ground", dropped);
        Assert.DoesNotContain("sound: Bottle Hit Ground", dropped);
        Assert.Contains("active True, position (-0.", dropped);

        game.Buy("Water Spot 1");
        string thrown = game.Do("press Action", "turn 0 -50", "hold Alt Action 1.5", "press Action", "wait 1", "show Water(Clone)");
        Assert.DoesNotContain("sound:", thrown);
        Assert.Contains("active True", thrown);
        Assert.Contains("no object", game.Do("show Broken Bottle(Clone)"));
    }

    [Fact]
    public void MaxedThirstDrainsHealthAndTheBarsTurnRed()
    {
        Session game = new Session();
        game.Do("look Sandwich", "press Action", "press Interaction", "wait 3");
        string screen = game.Do("screen");
        Assert.Contains("ThirstBar(Clone): 24.00/24.00 red", screen);
        Assert.Contains("HungerBar(Clone): 2.", screen);
        Assert.Contains("white", screen.Split('\n').First(l => l.Contains("HealthBar")));
        float health = game.Bar("Health");
        // Full thirst drains health by 6 over two seconds, 3 a second, so the 24-point bar lasts
        // eight seconds once thirst is full.
        game.Do("wait 2");
        Assert.Equal(health - 6f, game.Bar("Health"), 0);
        Assert.Contains("HealthBar(Clone): ", game.Do("wait 2", "screen").Split('\n').First(l => l.Contains("HealthBar") && l.EndsWith("red")));
    }

    [Fact]
    public void AlcoholWearsOffAndMakesTheFatigueClockRunFaster()
    {
        Session game = new Session();
        game.Do("wait 2");
        float sober = game.Bar("Fatigue");
        game.Do("wait 2");
        sober = game.Bar("Fatigue") - sober;
        game.Buy("Vodka Spot 1");
        game.Do("press Action", "press Interaction", "wait 1.5");
        float alcohol = game.Bar("Alcohol"), fatigue = game.Bar("Fatigue");
        Assert.True(alcohol > 9f);
        // Alcohol wears off slowly, about 0.042 over two seconds, while fatigue gains more than
        // twice its sober two-second amount.
        game.Do("wait 2");
        Assert.True(game.Bar("Fatigue") - fatigue > 2 * sober);
        Assert.Equal(alcohol - 0.042f, game.Bar("Alcohol"), 1);
    }

    [Fact]
    public void FatigueDrainsHealthOnlyPastTheDayLimit()
    {
        Session game = new Session();
        // 310 seconds fill the fatigue bar yet leave health full; only the further 20 seconds take
        // health down.
        Assert.Contains("HealthBar(Clone): 24.00/24.00", game.Do("wait 310", "screen"));
        Assert.Contains("FatigueBar(Clone): 24.00/24.00 red", game.Do("screen"));
        game.Do("wait 20");
        Assert.True(game.Bar("Health") < 23.5f);
    }

    [Fact]
    public void TheQuestCountsOnlyItsOwnProductsBoughtAfterItWasAssigned()
    {
        Session game = new Session();
        game.Buy("Beer Spot 1");
        game.Do("look NPC", "press Interaction");
        // The beer bought before the quest is assigned does not count, so five beers and a vodka
        // bought after it fall short; that first beer is then taken off its shelf and dropped,
        // four sleeps restock the spot, and buying it again completes the goal, with 5 + 25 + 15 +
        // 5 spending the full 50.
        string bought = string.Concat(new[] { 2, 3, 4, 5, 6 }.Select(i => game.Buy("Beer Spot " + i))) + game.Buy("Vodka Spot 1");
        Assert.Equal(5, bought.Split("Detected product: 1").Length - 1);
        string refused = game.Do("look NPC", "press Interaction", "screen");
        Assert.DoesNotContain("Reward is added", refused);
        Assert.Contains("Title: \"Get Alcohol\" yellow", refused);

        game.Do("look Shop/Beer Spot 1/Beer(Clone)", "press Action", "press Action", "look Bed");
        game.Do("press Interaction", "press Interaction", "press Interaction", "press Interaction", "wait 0.1");
        Assert.Contains("Goal marked as completed.", game.Buy("Beer Spot 1"));
        Assert.Contains("Reward is added", game.Do("look NPC", "press Interaction"));
    }

    [Fact]
    public void TheDeathScreenButtonsWaitForTheFade()
    {
        Session game = new Session();
        game.Do("look Sandwich", "press Action", "press Interaction", "wait 8");
        while (game.Bar("Health") > 0f) game.Do("wait 0.1");
        string fading = game.Do("screen", "click Restart");
        Assert.DoesNotContain("Restart/Text", fading);
        Assert.Contains("cursor: Locked, hidden", fading);
        Assert.Contains("no active button Restart", fading);
        Assert.Contains("Restart/Text: \"Restart\"", game.Do("wait 1.5", "screen"));
    }
}
