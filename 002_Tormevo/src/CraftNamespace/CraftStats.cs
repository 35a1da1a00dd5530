namespace CraftNamespace
{
    public static class CraftStats
    {
        /// <summary>
        /// CraftClass types of the ships a mission places.
        /// </summary>
        public enum ship_ids
        {
            ADVANCED_ASSAULT_SHIP = 1,
            HEAVY_CRUISER = 2,
            SCOUT_SHIP = 3,
        }
    }

    public static class DynamicObjectData
    {
        /// <summary>
        /// CraftClass types of the buildings a mission places.
        /// </summary>
        public enum dynamicIndices
        {
            EMPLACEMENT_LIGHT = 64,
            SOLAR_PANELS = 65,
            STORAGE_TANKS = 66,
            RADARDOME = 67,
            REFINERY = 71,
            AIRPAD = 72,
            WEAPONFACTORY = 73,
            TOWER = 74,
            REPAIR_PAD = 75,
        }
    }
}
