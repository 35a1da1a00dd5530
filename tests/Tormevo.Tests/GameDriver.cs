using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Tormevo;

// Runs the real game a frame at a time: GameMain is made as Program makes it, initialized by
// MonoGame's RunOneFrame, and then each frame calls its Update and Draw with a clock that moves
// 1/60 s, while the given keys are held down.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

sealed class GameDriver : IDisposable
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    static readonly MethodInfo update = typeof(Game).GetMethod("Update", Any);
    static readonly MethodInfo draw = typeof(Game).GetMethod("Draw", Any);
    static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", Any);
    static readonly TimeSpan step = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);

    public readonly GameMain Game;
    TimeSpan clock = TimeSpan.FromSeconds(1);

    public GameDriver()
    {
        // Disposing a game shuts MonoGame's OpenAL controller down while sound still counts as
        // started; the next game of the test run needs it running again.
        typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController").GetMethod("EnsureInitialized").Invoke(null, null);
        Game = new GameMain();
        Game.RunOneFrame();
        Until(() => Menu == 0, "the title");
        // The title's first frame signs a gamer in; only then does it take keys.
        Frame();
    }

    public int Menu => Get<int>("CurrentMenu");

    public List<GameUtility.PlayerClass> Players => Get<GameUtility.PlayerManagerClass>("myPlayerInfo").Players;

    // The first active unit of the type.
    public CraftNamespace.CraftClass Unit(int type) => Game.PlayerShips.First(c => c.IsActive() && c.Type == type);

    public T Get<T>(string field) => (T)typeof(GameMain).GetField(field, Any).GetValue(Game);

    public void Set(string field, object value) => typeof(GameMain).GetField(field, Any).SetValue(Game, value);

    public object Call(string method, params object[] args) => typeof(GameMain).GetMethod(method, Any).Invoke(Game, args);

    public GameTime Time => new GameTime(clock, step);

    public void Frame(params Keys[] keys)
    {
        setKeys.Invoke(null, [new List<Keys>(keys)]);
        clock += step;
        update.Invoke(Game, [Time]);
        draw.Invoke(Game, [Time]);
    }

    public void Frames(int count, params Keys[] keys)
    {
        for (int i = 0; i < count; i++)
            Frame(keys);
    }

    // Holds the key for a frame, then lets it go for half a second, past the menus' 250 ms repeat guard.
    public void Press(Keys key)
    {
        Frame(key);
        Frames(30);
    }

    public void Until(Func<bool> done, string what, int maxFrames = 600)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
            Frame();
        if (!done())
            throw new Xunit.Sdk.XunitException("the game did not reach " + what);
    }

    // Title, Standard game type, Easy (or the difficulty the given keys move to), briefing, then
    // the mission's first frames.
    public void StartMission(params Keys[] difficulty)
    {
        Press(Keys.Space);
        Until(() => Menu == 6, "the game type menu");
        Press(Keys.Space);
        Until(() => Menu == 8, "the difficulty menu");
        foreach (var key in difficulty)
            Press(key);
        Press(Keys.Space);
        Until(() => Menu == 1, "the briefing");
        Frames(40);
        Press(Keys.Space);
        Until(() => Menu == 2, "the mission");
        Frames(5);
    }

    public void Dispose()
    {
        setKeys.Invoke(null, [new List<Keys>()]);
        Game.Dispose();
    }
}
