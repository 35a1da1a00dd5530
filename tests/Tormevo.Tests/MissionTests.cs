/*
 * Starts a mission through GameDriver and checks what it contains and how it ends. The tests read
 * the units the placement model puts down, the helipad's paid repair and rearming, and the ways a
 * mission ends: F1 completion with the trial's buy screen, every HQ destroyed, the helipad lost
 * and the helicopters used up. Damage is dealt straight through TakeDamage with amounts large
 * enough to destroy a unit, and Until then waits for the game to react.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

// A mission, built from its placement model, and the ways it ends.
public class MissionTests
{
    [Fact]
    public void ThePlacementModelGivesThePlayerHelipadAndHelicopterAndTheAiItsBase()
    {
        using var game = new GameDriver();
        game.StartMission();
        var players = game.Players;

        var helipad = game.Unit(68);
        Assert.Same(players[0], helipad.Owner);
        // Positions are cut to whole numbers and only X and Z are compared, so height is ignored
        // here.
        Assert.Equal((655, 604), ((int)helipad.BodyPosition.X, (int)helipad.BodyPosition.Z));
        var helicopter = game.Unit(5);
        Assert.Same(players[0], helicopter.Owner);
        Assert.Same(helicopter, players[0].GetCurrentUnit());

        var hq = game.Unit(69);
        Assert.Same(players[1], hq.Owner);
        Assert.Equal("AI", hq.Owner.Type);
        Assert.Equal((219, 208), ((int)hq.BodyPosition.X, (int)hq.BodyPosition.Z));
        // Each of these types is checked only through its first active unit.
        Assert.All(new[] { 67, 70, 3 }, type => Assert.Same(players[1], game.Unit(type).Owner));
    }

    [Fact]
    public void OverItsHelipadADamagedHelicopterIsRepairedFor250APointAndRearmed()
    {
        using var game = new GameDriver();
        game.StartMission();
        var helicopter = game.Players[0].GetCurrentUnit();
        var weapons = helicopter.PlayerWeapons;
        int bombs = weapons.SelectedWeaponSecondary;
        helicopter.TakeDamage(10);
        weapons.WeaponAmmo[bombs] = 0;
        // Gives exactly the score missing to make the round score 1000, so the repair cost can be
        // counted.
        helicopter.Owner.GiveScore(1000 - helicopter.Owner.GetRoundScore());
        int health = helicopter.CurrentHealth();

        game.Frame();
        // One frame over the pad repairs one point for 250, leaving 750, and adds one bomb.
        Assert.Equal((health + 1, 750, 1), (helicopter.CurrentHealth(), helicopter.Owner.GetRoundScore(), weapons.WeaponAmmo[bombs]));
        // Enough frames to refill the bombs, plus five more so that repairs could go on if score
        // were left.
        game.Frames(weapons.WeaponAmmoMax[bombs] + 5);
        // The round score paid for three more points, and no more.
        Assert.Equal((health + 4, 0), (helicopter.CurrentHealth(), helicopter.Owner.GetRoundScore()));
        Assert.Equal(weapons.WeaponAmmoMax[bombs], weapons.WeaponAmmo[bombs]);
    }

    [Fact]
    public void F1CompletesTheMissionAndTheTrialShowsTheBuyScreenBeforeMissionZeroAgain()
    {
        using var game = new GameDriver();
        game.StartMission();
        game.Press(Keys.F1);
        game.Until(() => game.Menu == 4, "mission complete");

        // The screen takes no key for its first two seconds.
        game.Frames(130);
        game.Press(Keys.Space);
        // The first Space opens the buy screen and stays on menu 4; only a second Space goes on.
        Assert.True(game.Get<bool>("bShowBuyScreen"));
        Assert.Equal(4, game.Menu);
        game.Frames(130);
        game.Press(Keys.Space);
        Assert.Equal(1, game.Menu);
        // After the buy screen the trial goes back to the briefing of mission 0.
        Assert.Equal(0, game.Players[0].MissionNumber);
    }

    [Fact]
    public void DestroyingEveryAiHQWinsTheMission()
    {
        using var game = new GameDriver();
        game.StartMission();
        // Every HQ is hit, not just the first active one that Unit returns, so the win needs them
        // all gone.
        foreach (var hq in game.Game.PlayerShips.Where(c => c.Type == 69).ToList())
            hq.TakeDamage(100000);
        game.Until(() => game.Menu == 4, "mission complete");
    }

    [Fact]
    public void LosingTheHelipadEndsTheGameWhereXReturnsToTheTitleAndSpaceRetries()
    {
        using var game = new GameDriver();
        void LoseTheHelipad()
        {
            game.StartMission();
            game.Unit(68).TakeDamage(100000);
            game.Until(() => game.Menu == 3, "game over");
            // The screen takes no key for its first two seconds.
            game.Frames(130);
        }

        LoseTheHelipad();
        game.Press(Keys.X);
        Assert.Equal(0, game.Menu);

        LoseTheHelipad();
        game.Press(Keys.Space);
        Assert.Equal(1, game.Menu);
        // Space retries with three lives and a helipad that is alive again.
        Assert.Equal(3, game.Players[0].Lives);
        Assert.True(game.Unit(68).CurrentHealth() > 0);
    }

    [Fact]
    public void EachLostHelicopterCostsALifeAndComesBackOverTheHelipadUntilNoneAreLeft()
    {
        using var game = new GameDriver();
        game.StartMission();
        var player = game.Players[0];
        // Lives count down from 2 to 1, each lost helicopter coming back at the pad's X and Z, 655
        // and 604, at a height of 35.
        for (int lives = 2; lives > 0; lives--)
        {
            var lost = player.GetCurrentUnit();
            lost.TakeDamage(100000);
            game.Until(() => player.GetCurrentUnit() != lost, "a new helicopter");
            Assert.Equal(lives, player.Lives);
            Assert.Equal((655, 35, 604), ((int)player.GetCurrentUnit().BodyPosition.X, (int)player.GetCurrentUnit().BodyPosition.Y, (int)player.GetCurrentUnit().BodyPosition.Z));
        }
        // With no lives left, this loss ends the game instead of bringing another helicopter.
        player.GetCurrentUnit().TakeDamage(100000);
        game.Until(() => game.Menu == 3, "game over");
    }
}
