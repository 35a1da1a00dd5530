/*
 * Drives a running mission through GameDriver frame by frame, holding keys or moving craft by
 * hand, then checks helicopter handling, its bullets and bombs, hits on enemies and their return
 * fire, particle limits, crate pickups and a building-kill achievement. Each test makes and
 * disposes its own driver and starts the mission before any frame. Helicopter reads player 0's
 * current unit, the craft the keys steer.
 */
using CraftNamespace;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Particle3DSample;
using PowerupNamespace;
using Xunit;

// Firing, hits, wrecks and pickups in a running mission.
public class CombatTests
{
    static CraftClass Helicopter(GameDriver game) => game.Players[0].GetCurrentUnit();

    [Fact]
    public void WAndSThrottleAAndDTurnTheHelicopterAndLeftControlGivesTwoSecondsOfAfterburner()
    {
        using var game = new GameDriver();
        game.StartMission();
        var helicopter = Helicopter(game);
        var start = helicopter.BodyPosition;
        // Signed difference of two headings in degrees, wrapped to -180..180 so a turn across 0 is
        // not read as a big one: from 350 to 10 gives (10 - 350 + 540) % 360 - 180 = 20, and from
        // 10 to 350 gives -20.
        static float Turned(float from, float to) => (to - from + 540) % 360 - 180;

        game.Frames(30, Keys.W);
        float cruising = helicopter.Speed;
        Assert.True(cruising > 0);
        Assert.NotEqual(start, helicopter.BodyPosition);
        float heading = helicopter.BodyRotation.Y;
        game.Frame(Keys.A);
        Assert.True(Turned(heading, helicopter.BodyRotation.Y) < 0);
        heading = helicopter.BodyRotation.Y;
        game.Frame(Keys.D);
        Assert.True(Turned(heading, helicopter.BodyRotation.Y) > 0);
        // S brakes faster than the helicopter coasts down (0.05 a frame).
        game.Frames(5, Keys.S);
        // Coasting alone would take at most 5 * 0.05 = 0.25 off the cruising speed, so any larger
        // drop comes from the brake.
        Assert.True(helicopter.Speed < cruising - 5 * 0.05f);

        // The afterburner holds twice the top speed for 2 s, even against the brake.
        game.Frame(Keys.LeftControl);
        float boosted = helicopter.Speed;
        Assert.True(boosted > cruising);
        // With the boost frame, 111 frames pass and the speed must not change; 20 more take it
        // past the 2 s.
        game.Frames(110, Keys.S);
        Assert.Equal(boosted, helicopter.Speed);
        game.Frames(20, Keys.S);
        Assert.True(helicopter.Speed < boosted);
    }

    [Fact]
    public void PDropsTheSelectedBombWhichLeavesThePowerUpsOnceItHasExploded()
    {
        using var game = new GameDriver();
        game.StartMission();
        var weapons = Helicopter(game).PlayerWeapons;
        // Away from the helipad, which would rearm it.
        game.Frames(90, Keys.W);
        // Read after the flight, so the helipad's rearming is not counted.
        int ammo = weapons.WeaponAmmo[weapons.SelectedWeaponSecondary];
        int powerUps = game.Game.PowerUps.Count;

        game.Frame(Keys.P);
        Assert.Equal(ammo - 1, weapons.WeaponAmmo[weapons.SelectedWeaponSecondary]);
        // Skip keeps only entries added since the count, and Single fails unless the drop added
        // exactly one.
        var bomb = Assert.Single(game.Game.PowerUps.Skip(powerUps));
        // The string names what Until waits for.
        game.Until(() => !game.Game.PowerUps.Contains(bomb), "the bomb's explosion");
    }

    [Fact]
    public void BulletsFiredWithSpaceFlyAndAreGoneAtTheEndOfTheirLifeAsTheirTrailParticlesRetire()
    {
        using var game = new GameDriver();
        game.StartMission();
        var bullets = Helicopter(game).myBullets;
        var trail = game.Get<ParticleSystem>("bulletParticles");

        game.Frame(Keys.Space);
        Assert.Equal(1, bullets.iNumActiveBullets);
        Assert.True(trail.ActiveParticleCount > 0);
        var start = bullets.SpriteArray[0].Position;
        game.Frame();
        // One frame moves a bullet by exactly its velocity.
        Assert.Equal(start + bullets.SpriteArray[0].Velocity, bullets.SpriteArray[0].Position);

        // The helicopter's bullets live 50 updates; its trail particles at most 2 seconds.
        game.Frames(49);
        // The firing frame plus 49 makes the 50 updates of a bullet's life.
        Assert.Equal(0, bullets.iNumActiveBullets);
        Assert.False(bullets.bActive[0]);
        // 80 more frames carry every trail particle past its 2 s.
        game.Frames(80);
        Assert.Equal(0, trail.ActiveParticleCount);
    }

    [Fact]
    public void ABulletThatReachesAnEnemyDamagesItFlashesItAndShowsHitParticles()
    {
        using var game = new GameDriver();
        game.StartMission();
        var bullets = Helicopter(game).myBullets;
        var scout = game.Unit(3);
        var hits = game.Get<ParticleSystem>("HitFXParticles");

        // Under the helicopter, out of its shield generator's reach, the scout loses its shields.
        scout.SetBodyPos(Helicopter(game).BodyPosition);
        game.Frame();
        game.Frame(Keys.Space);

        Assert.True(scout.CurrentHealth() < scout.MaxHealth());
        // No active bullet left shows the hit used the bullet up.
        Assert.Equal(0, bullets.iNumActiveBullets);
        Assert.True(hits.ActiveParticleCount > 0);
        // The flash under a craft that is hit lasts two updates.
        Assert.True(scout.Flash.Particles[0].Active);
        game.Frames(2);
        Assert.False(scout.Flash.Particles[0].Active);
    }

    [Fact]
    public void AnAIScoutBesideTheHelicopterShootsItFromItsTurretAndItsHealthDrops()
    {
        using var game = new GameDriver();
        game.StartMission();
        var helicopter = Helicopter(game);
        var scout = game.Unit(3);
        int health = helicopter.CurrentHealth();

        // Each frame puts the helicopter back 30 units along X from the scout at its own height,
        // for up to 600 frames, stopping as soon as its health drops.
        for (int i = 0; i < 600 && helicopter.CurrentHealth() == health; i++)
        {
            helicopter.SetBodyPos(new Vector3(scout.BodyPosition.X + 30, helicopter.BodyPosition.Y, scout.BodyPosition.Z));
            game.Frame();
        }
        // The turret's translation lies within 10 of the body, so the shots come from the scout's
        // own turret.
        Assert.True(Vector3.Distance(scout.TurretMatrixA.Translation, scout.BodyPosition) < 10);
        Assert.True(helicopter.CurrentHealth() < health);
    }

    [Fact]
    public void AParticleSystemKeepsAtMostMaxParticlesAndRetiresThemAfterTheirDuration()
    {
        using var game = new GameDriver();
        game.StartMission();
        var explosions = game.Get<ParticleSystem>("explosionParticles");
        // Five more than the 10000 the system keeps, so the extras are refused.
        for (int i = 0; i < 10005; i++)
            explosions.AddParticle(Vector3.Zero, Vector3.Zero);
        Assert.Equal(10000, explosions.ActiveParticleCount);
        // All were added in one frame, so they all live through 59 frames and all retire within
        // two more.
        game.Frames(59);
        Assert.Equal(10000, explosions.ActiveParticleCount);
        game.Frames(2);
        Assert.Equal(0, explosions.ActiveParticleCount);
    }

    // A wreck drops its crates at height -1, and they float up. Type 1, the bomb crate, shares
    // its TypeName with the falling bomb.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void ACrateUnderTheHelicopterIsPickedUpForScore(int type)
    {
        using var game = new GameDriver();
        game.StartMission();
        var helicopter = Helicopter(game);
        var owner = helicopter.Owner;
        // The crate uses the game's own managers, read by field name, belongs to player 1 and sits
        // at the helicopter's X and Z.
        var crate = new PowerUpClass(type, game.Get<ModelManagerClass.ModelManager>("ModelMan"), game.Get<GraphicsDeviceManager>("graphics"),
            game.Get<Microsoft.Xna.Framework.Content.ContentManager>("content"), game.Get<TextureManagerClass.TextureManager>("TextureMan"),
            game.Get<Microsoft.Xna.Framework.Audio.SoundBank>("soundBank"), game.Players[1],
            new Vector3(helicopter.BodyPosition.X, -1, helicopter.BodyPosition.Z), game.Get<EnvironmentClassNamespace.TerrainClass>("myTerrain"), game.Time);
        game.Game.PowerUps.Add(crate);
        int score = owner.GetRoundScore();
        game.Frames(70);
        // At least, since other scoring may add to the round in the same frames.
        Assert.True(owner.GetRoundScore() >= score + 100);
    }

    [Fact]
    public void TheFifteenthBuildingTheHelicopterDestroysEarnsTheAchievementAndShowsItsRibbon()
    {
        using var game = new GameDriver();
        game.StartMission();
        var player = game.Players[0];
        // From 14, destroying the radar dome, unit 67, makes the fifteenth.
        player.BuildingsKilled = 14;
        var radarDome = game.Unit(67);
        radarDome.SetBodyPos(Helicopter(game).BodyPosition);

        // Fires until the dome is destroyed, giving up after 600 frames.
        for (int i = 0; i < 600 && radarDome.CurrentHealth() > 0; i++)
            game.Frame(Keys.Space);
        Assert.Equal(15, player.BuildingsKilled);
        // One more frame must pass after the kill before the achievement and its ribbon are set.
        game.Frame();
        Assert.True(player.Achievements[3]);
        Assert.True(game.Get<int>("AchievementDrawCounter") > 0);
        Assert.Equal(5, game.Get<int>("AchivementID"));
    }
}
