namespace Tormevo
{
    /// <summary>
    /// Game types, as GameMain.GameType holds them: 0 is the standard mission game, the only
    /// one open in trial mode, 1 the sandbox, 2 the rank challenge and 3 two players on a split
    /// screen.
    /// </summary>
    public static class GameClass
    {
        public enum GameTypes
        {
            CLASSIC_ONE = 0,
            // The standard game is also the mission campaign, the type that has a mission intro.
            CAMPAIGN = CLASSIC_ONE,
        }

        /// <summary>
        /// CraftClass.Type values that are never sent on patrol.
        /// </summary>
        public enum CraftClassTypes
        {
            // The second player's helicopter that NewMultiPlayerRound adds.
            MULTIPLAYER_COMMANDCARRIER = 5,
            // Types 64 and above are buildings; 64 is the first of them.
            EDIFICE = 64,
        }
    }

    public static class TormeVoConstants
    {
        public enum GAME_TYPE
        {
            // Two players against each other: the mission complete screen names a winner.
            GAME_COMPETITION = 3,
        }
    }

    /// <summary>
    /// Title entries by ActiveSelection; entry 1 is never selected.
    /// </summary>
    public enum TitleMenu
    {
        TitleMenu_Play = 0,
        TitleMenu_Achievements = 1,
        TitleMenu_HelpAndOptions = 2,
        TitleMenu_ReturnToArcade = 3,
    }

    /// <summary>
    /// Game type entries by ActiveSelection; the entry chosen becomes the GameType of the same
    /// number.
    /// </summary>
    public enum GameTypeMenu
    {
        GameTypeMenu_SinglePlayer = 0,
        GameTypeMenu_CoOperative = 1,
        GameTypeMenu_Versus = 2,
        GameTypeMenu_ReturnToTitle = 3,
    }

    public enum SinglePlayerOrMultiplayer
    {
        SinglePlayer = 0,
    }

    public partial class GameMain
    {
        /// <summary>
        /// ModelManager slots drawn by the mission briefing, help and mission complete screens.
        /// </summary>
        static class MODEL
        {
            public const int OBJECTIVE_LOCATE = 85;
            public const int MISSION_BRIEFING = 140;
            public const int BOX1 = 141;
        }

        /// <summary>
        /// TextureManager slots of the mission briefing, help and mission complete screens.
        /// </summary>
        static class TEXTURE
        {
            public const int CLICK_TO_SKIP = 17;
            public const int SCREEN_BUY = 123;
        }
    }
}
