// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in and marketplace), which
// MonoGame does not have and which is not rebuilt here: only the members the game calls.
// The copy is unpaid: IsTrialMode answers true and ShowMarketplace buys nothing.
// ShowSignIn signs in one local gamer, so the title screen can go on.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        // Only a test's own call sets this; nothing in the game or this stand-in does.
        internal static bool FullVersionForTests;

        public static bool SimulateTrialMode { get; set; }

        public static bool IsTrialMode => SimulateTrialMode || !FullVersionForTests;

        public static bool IsVisible { get; private set; }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            if (Gamer.SignedInGamers.Count == 0)
                Gamer.SignedInGamers.Add(new SignedInGamer());
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public enum GamerPresenceMode
    {
    }

    public class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }

        public int PresenceValue { get; set; }
    }

    public abstract class Gamer
    {
        public static List<SignedInGamer> SignedInGamers { get; } = new List<SignedInGamer>();
    }

    public class SignedInGamer : Gamer
    {
        public GamerPresence Presence { get; } = new GamerPresence();
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }
}
