/*
 * Drives the game from the program's start through its title menus with held keys, each test
 * building its own GameDriver and disposing it through a using declaration. The tests check that
 * the loading screen leaves every needed asset in place, and that keys walk the title into a
 * mission and back, set the difficulty, page through help, exit the game and refuse the sandbox in
 * trial mode. Private fields of GameMain, its managers and MonoGame's Game are read by reflection.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The menus, from the program's start, driven by the keys a player presses.
public class GameFlowTests
{
    [Fact]
    public void StartPassesTheLoadingScreenToTheTitleWithEveryAssetLoaded()
    {
        using var game = new GameDriver();
        var textures = game.Get<TextureManagerClass.TextureManager>("TextureMan");
        // Only the first n slots of each array are asserted; any slots past them may stay null.
        Assert.All(textures.myTextures.Take(124), Assert.NotNull);
        Assert.All(textures.myRibbonTextures.Take(21), Assert.NotNull);
        Assert.All(textures.myEffects.Take(6), Assert.NotNull);
        var models = game.Get<ModelManagerClass.ModelManager>("ModelMan").myModel;
        // The slots are listed one by one, so gaps such as 74 to 76 or 111 to 127 are left
        // unchecked; Range(84, 8), for example, covers 84 through 91.
        int[] loaded = [.. Enumerable.Range(64, 10), 77, 78, 79, 80, 82, .. Enumerable.Range(84, 8), .. Enumerable.Range(93, 4),
            .. Enumerable.Range(100, 11), .. Enumerable.Range(128, 20), .. Enumerable.Range(153, 11)];
        Assert.All(loaded, slot => Assert.NotNull(models[slot]));
        Assert.NotNull(game.Get<SpriteFont>("Materhorn"));
        var any = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        var terrain = game.Get<EnvironmentClassNamespace.TerrainClass>("myTerrain");
        // These fields are private instance fields, so they are read with the NonPublic and
        // Instance flags rather than through GameDriver.Get, which only looks on GameMain.
        Assert.NotNull(typeof(EnvironmentClassNamespace.TerrainClass).GetField("effect", any).GetValue(terrain));
        var water = game.Get<EnvironmentClassNamespace.WaterClass>("myWater");
        Assert.All(new[] { "heightMap", "cubeTexture", "waterTexture", "effect2" },
            field => Assert.NotNull(typeof(EnvironmentClassNamespace.WaterClass).GetField(field, any).GetValue(water)));
        // Every cue the code plays or fetches; an unknown one throws.
        var sounds = game.Get<Microsoft.Xna.Framework.Audio.SoundBank>("soundBank");
        foreach (var cue in new[] { "Sink", "explosion", "ShipHit", "JetFlybyFast", "engine", "helicopterengine", "NONE", "AIFire",
            "Bullet", "RocketsLo", "chaingun", "pulse", "pickupcrate2", "PickupVibes", "SmartBomb", "GainLife", "GainBonus",
            "ExplosionChorus", "intro", "Homing", "alien", "menu_select", "hatch", "nightmare", "BombWater" })
            sounds.GetCue(cue).Play();
    }

    [Fact]
    public void KeysTakeTheTitleIntoAMissionAndEscapeThenXBackToTheTitle()
    {
        using var game = new GameDriver();
        // With no difficulty keys the selection stays on its first entry, Easy.
        game.StartMission();
        Assert.Equal(2, game.Menu);

        // Escape does not leave the mission at once; it only raises the pending-exit flag, and X
        // then confirms it.
        game.Press(Keys.Escape);
        Assert.True(game.Get<bool>("ExitGamePending"));
        game.Press(Keys.X);
        Assert.Equal(0, game.Menu);
    }

    [Fact]
    public void HardOnTheDifficultyMenuGivesTheAiMoreHealthThanEasy()
    {
        using var game = new GameDriver();
        // A local function, so each call finds the HQ of the mission then running rather than one
        // kept from the first mission.
        int HQHealth() => game.Unit(69).MaxHealth();
        game.StartMission();
        int easy = HQHealth();
        game.Press(Keys.Escape);
        game.Press(Keys.X);
        game.StartMission(Keys.S, Keys.S);
        // Hard's 2250 is one and a half times Easy's 1500.
        Assert.Equal((1500, 2250), (easy, HQHealth()));
    }

    [Fact]
    public void HelpPagesOpenFromTheTitleAndSpaceLeavesAfterTheLastPage()
    {
        using var game = new GameDriver();
        game.Press(Keys.S);
        game.Press(Keys.Space);
        game.Until(() => game.Menu == 5, "the help pages");
        // Three presses turn the pages, and the menu must still read 5 afterwards; only the fourth
        // Space leaves.
        for (int page = 0; page < 3; page++)
            game.Press(Keys.Space);
        Assert.Equal(5, game.Menu);
        game.Press(Keys.Space);
        Assert.Equal(0, game.Menu);
    }

    [Fact]
    public void ReturnToArcadeExitsTheGame()
    {
        using var game = new GameDriver();
        game.Press(Keys.W);
        game.Press(Keys.Space);
        // Seventy frames, over a second, give the exit time to take effect before the private flag
        // is read.
        game.Frames(70);
        Assert.True((bool)typeof(Microsoft.Xna.Framework.Game).GetField("_shouldExit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game.Game));
    }

    [Fact]
    public void TheSandboxGameTypeIsLockedInTrialAndOpenInTheFullVersion()
    {
        using var game = new GameDriver();
        game.Press(Keys.Space);
        game.Until(() => game.Menu == 6, "the game type menu");
        game.Press(Keys.S);
        game.Press(Keys.Space);
        game.Frames(70);
        // In trial mode the choice is refused: the menu stays on 6 while GameType reads 10.
        Assert.Equal(6, game.Menu);
        Assert.Equal(10, game.Get<int>("GameType"));

        // These Guide flags are static, so the finally puts trial mode back; the tests run one at
        // a time, and the next game would otherwise start as the full version.
        Guide.FullVersionForTests = true;
        Guide.SimulateTrialMode = false;
        try
        {
            game.Press(Keys.Space);
            game.Until(() => game.Menu == 8, "the difficulty menu");
            Assert.Equal(1, game.Get<int>("GameType"));
        }
        finally
        {
            Guide.FullVersionForTests = false;
            Guide.SimulateTrialMode = true;
        }
    }
}
