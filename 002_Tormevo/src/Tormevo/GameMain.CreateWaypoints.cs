/*
 * Builds the named routes for one mission and appends them to the shared static list
 * WaypointManager.WaypointCollections. Each route is a new WaypointCollection. Waypoint objects
 * are added to it in a fixed order through AddWaypoint, which numbers each point by its index. The
 * finished collection is then appended to the static list, so the list ends up holding the routes
 * in the order the code builds them. Only mission numbers 0 to 8 have a branch, so any other value
 * adds nothing. Nothing here removes routes that were already in the list.
 */
namespace Tormevo
{
    using Microsoft.Xna.Framework;
    using WaypointManagerClassNamespace;

    public partial class GameMain : Game
    {
        /// <summary>
        /// The if/else-if chain picks at most one branch per call. Every Waypoint is created with
        /// direction 0.0 and distancefromenemy 0f, so points differ only in position;
        /// waypointnumber is set later by AddWaypoint. Calling this again for the same mission
        /// appends a second set of collections after the first, with the same names, because the
        /// shared list is only appended to here.
        /// </summary>
        private void CreateWaypoints(int missionnumber)
        {
            // Reused for every point. Each assignment builds a new Waypoint object, so moving this
            // variable to the next point leaves the object already stored in a collection
            // unchanged. Adding one object several times would put the same instance in the list
            // more than once. AddWaypoint would then overwrite its waypointnumber each time,
            // leaving it with the last index.
            Waypoint waypoint;
            // Reassigned to a fresh WaypointCollection for each route. The shared list keeps its
            // own reference to the collection it was given, so starting the next route after an
            // Add call does not alter any route already registered.
            WaypointCollection collection;
            // Mission 0 builds eight routes: two air routes with Y 45, three water routes with Y
            // 5, one vehicle route with Y 18, and two attack routes (water with Y 3, air with Y
            // 45). It is the only branch that builds AttackHelipadAir and the only one whose air
            // routes use 45 rather than 55.
            if (missionnumber == 0)
            {
                // Eight points, numbered 0 to 7 by AddWaypoint in the order they are added. For
                // example, (396, 45, 174) becomes waypoint 0 and (336, 45, 24) becomes waypoint 7.
                // In X/Z the route goes from (396, 174) out through (216, 462), then round to
                // (336, 24).
                collection = new WaypointCollection("AirPatrol1");
                waypoint = new Waypoint(new Vector3(396f, 45f, 174f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(360f, 45f, 264f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(216f, 45f, 462f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(66f, 45f, 402f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(24f, 45f, 258f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(42f, 45f, 150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(60f, 45f, 48f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(336f, 45f, 24f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // If the list was empty before the call, AirPatrol1 sits at index 0 of
                // WaypointCollections. Each later Add in this branch takes the next index, so list
                // position follows the order of the code below.
                WaypointManager.WaypointCollections.Add(collection);
                // Uses AirPatrol1's eight positions in reverse order. Each point is a new
                // Waypoint, so (336, 45, 24) is waypoint 0 here while the equal position in
                // AirPatrol1 stays waypoint 7. The two routes share no objects, and changing one
                // point here does not touch the other route.
                collection = new WaypointCollection("AirPatrol2");
                waypoint = new Waypoint(new Vector3(336f, 45f, 24f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(60f, 45f, 48f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(42f, 45f, 150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(24f, 45f, 258f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(66f, 45f, 402f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(216f, 45f, 462f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(360f, 45f, 264f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(396f, 45f, 174f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Eight points, all with Y 5. Three X/Z pairs match AirPatrol1 exactly: (24, 258),
                // (60, 48) and (336, 24). The rest differ; for example, (42, 90) here corresponds
                // to (42, 150) in the air route, and the route starts at (480, 174) instead of
                // (396, 174).
                collection = new WaypointCollection("WaterPatrol1");
                waypoint = new Waypoint(new Vector3(480f, 5f, 174f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(450f, 5f, 264f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(240f, 5f, 510f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(66f, 5f, 504f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(24f, 5f, 258f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(42f, 5f, 90f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(60f, 5f, 48f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(336f, 5f, 24f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // The WaterPatrol1 points in reverse order. Index 0 is (336, 5, 24) and index 7 is
                // (480, 5, 174), so index i here holds the position of index 7 - i in
                // WaterPatrol1. For example, index 2, (42, 5, 90), is index 5 there.
                collection = new WaypointCollection("WaterPatrol2");
                waypoint = new Waypoint(new Vector3(336f, 5f, 24f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(60f, 5f, 48f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(42f, 5f, 90f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(24f, 5f, 258f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(66f, 5f, 504f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(240f, 5f, 510f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(450f, 5f, 264f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(480f, 5f, 174f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Only five points. Unlike the other mission 0 routes it uses negative
                // coordinates: it goes from (-259, 5, 728) through (837, 5, -389) to (-300, 5,
                // -300). Nothing here limits the range, so negative values go into the Vector3
                // exactly as written.
                collection = new WaypointCollection("WaterPatrol3");
                waypoint = new Waypoint(new Vector3(-259f, 5f, 728f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(450f, 5f, 653f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(816f, 5f, 123f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(837f, 5f, -389f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-300f, 5f, -300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points with Y 18. The fourth point, (247, 18, 314), equals the second, so
                // in index order the route visits (92, 320), (247, 314), (246, 242) and then (247,
                // 314) again. The repeated position is a separate Waypoint numbered 3, not the
                // object numbered 1.
                collection = new WaypointCollection("VehiclePatrol1");
                waypoint = new Waypoint(new Vector3(92f, 18f, 320f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(247f, 18f, 314f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(246f, 18f, 242f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(247f, 18f, 314f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Five points with Y 3, in list order from (745, 363) to (591, 546). Unlike the
                // patrol routes above, no reversed copy of this route is built in this branch.
                collection = new WaypointCollection("AttackHelipadWater");
                waypoint = new Waypoint(new Vector3(745f, 3f, 363f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(734f, 3f, 749f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(564f, 3f, 739f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(471f, 3f, 30f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(591f, 3f, 546f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points with Y 45, the same Y as this branch's air patrols. They run from
                // (188, 409) through (220, 250) and (383, 384) to (335, 220), numbered 0 to 3.
                collection = new WaypointCollection("AttackHelipadAir");
                waypoint = new Waypoint(new Vector3(188f, 45f, 409f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(220f, 45f, 250f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(383f, 45f, 384f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(335f, 45f, 220f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // If the list was empty beforehand, this is the eighth and last entry of the
                // branch, at index 7.
                WaypointManager.WaypointCollections.Add(collection);
            }
            else if (missionnumber == 1)
            {
                // Mission 1 builds eight routes. Its WaterPatrol1 has seven points, running from
                // (935, 5, -88) through (608, 5, 922) to (153, 5, -150). Missions 3, 4, 5, 6 and 8
                // build their WaterPatrol1 from these same seven positions.
                collection = new WaypointCollection("WaterPatrol1");
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // WaterPatrol1 in reverse: it starts at that route's end, (153, 5, -150), and ends
                // at its start, (935, 5, -88). Index i here holds the position of index 6 - i
                // there. For example, index 2 here is (64, 5, 709), which is index 4 in
                // WaterPatrol1.
                collection = new WaypointCollection("WaterPatrol2");
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Seventeen points, numbered 0 to 16, the longest route in this branch. It starts
                // at (187, 5, 644) and ends at (183, 5, 697), about 53 units away in X/Z, so the
                // path almost closes on itself.
                collection = new WaypointCollection("WaterPatrol3");
                waypoint = new Waypoint(new Vector3(187f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(256f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(262f, 5f, 560f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(328f, 5f, 515f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(384f, 5f, 563f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(350f, 5f, 620f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(402f, 5f, 667f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(587f, 5f, 626f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(691f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(719f, 5f, 305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(635f, 5f, 144f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(462f, 5f, 58f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(241f, 5f, 70f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(125f, 5f, 190f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(96f, 5f, 360f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(97f, 5f, 537f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(183f, 5f, 697f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Air routes in this branch and in every later branch use Y 55 rather than mission
                // 0's 45. This route has four points, from (195, 674) through (592, 589) and (485,
                // 106) to (150, 310).
                collection = new WaypointCollection("AirPatrol1");
                waypoint = new Waypoint(new Vector3(195f, 55f, 674f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(592f, 55f, 589f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(485f, 55f, 106f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(150f, 55f, 310f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Seven points. The second and third points are WaterPatrol1's second and third
                // with 100 added to both X and Z: (1074, 502) becomes (1174, 602), and (1010, 800)
                // becomes (1110, 900). The other points are shifted by different amounts.
                collection = new WaypointCollection("AirPatrol2");
                waypoint = new Waypoint(new Vector3(1034f, 55f, 188f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1174f, 55f, 602f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1110f, 55f, 900f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(708f, 55f, 1122f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(164f, 55f, 909f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(38f, 55f, 436f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(253f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Eight points. X rises steadily from 94 to 1181, while Z alternates between low
                // values (96, 42, 50, 50) and high values (1280, 1300, 1300, 1300). Consecutive
                // points therefore lie at opposite ends of that Z range, and the path zigzags back
                // and forth.
                collection = new WaypointCollection("AirPatrol3");
                waypoint = new Waypoint(new Vector3(94f, 55f, 96f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(278f, 55f, 1280f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(416f, 55f, 42f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(615f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(770f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(900f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1026f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1181f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points with Y 30, where the vehicle routes of missions 0, 2 and 3 use 18.
                // As in mission 0, the fourth point equals the second, (340, 30, 406), so in index
                // order the route goes out to (506, 378) and back to that shared position.
                collection = new WaypointCollection("VehiclePatrol1");
                waypoint = new Waypoint(new Vector3(340f, 30f, 190f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(340f, 30f, 406f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(506f, 30f, 378f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(340f, 30f, 406f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points with Y 3: (1473, 1805), (1520, 1305), (1320, 1305) and (1320, 1705).
                // The second and third share Z 1305, and the third and fourth share X 1320.
                // Missions 4, 5, 6 and 8 build this route from the same four positions.
                collection = new WaypointCollection("AttackHelipadWater");
                waypoint = new Waypoint(new Vector3(1473f, 3f, 1805f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1520f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1705f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // Last of this branch's eight routes. There is no AttackHelipadAir here; only
                // mission 0 has one.
                WaypointManager.WaypointCollections.Add(collection);
            }
            else if (missionnumber == 2)
            {
                // Mission 2 builds ten routes: two water, four air, three vehicle and one water
                // attack route. Its WaterPatrol1 has ten points, from (1400, 5, 142) to (1572, 5,
                // 216). Mission 7 builds its WaterPatrol1 from exactly these positions.
                collection = new WaypointCollection("WaterPatrol1");
                waypoint = new Waypoint(new Vector3(1400f, 5f, 142f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1251f, 5f, 3f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(560f, 5f, 14f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(750f, 5f, 340f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1057f, 5f, 354f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(978f, 5f, 433f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(905f, 5f, 706f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1150f, 5f, 862f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1504f, 5f, 741f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1572f, 5f, 216f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Seven points, and unlike mission 1 this is not a reversal of WaterPatrol1. It
                // runs from (219, 5, 96) round to (573, 5, -31), with negative X at index 1, (-45,
                // 277), and negative Z at the last index, 6.
                collection = new WaypointCollection("WaterPatrol2");
                waypoint = new Waypoint(new Vector3(219f, 5f, 96f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-45f, 5f, 277f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(39f, 5f, 762f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(600f, 5f, 754f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(767f, 5f, 520f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(589f, 5f, 179f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(573f, 5f, -31f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points, numbered 0 to 3, all with X of at least 1044: (1350, 761), (1044,
                // 659), (1046, 6) and (1431, 303).
                collection = new WaypointCollection("AirPatrol1");
                waypoint = new Waypoint(new Vector3(1350f, 55f, 761f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1044f, 55f, 659f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1046f, 55f, 6f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1431f, 55f, 303f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Five points. The route starts at (1314, 55, 1053), whose Z is the largest among
                // this branch's patrol points, then crosses to (80, 567) and ends at (1055, 196).
                collection = new WaypointCollection("AirPatrol2");
                waypoint = new Waypoint(new Vector3(1314f, 55f, 1053f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(80f, 55f, 567f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(245f, 55f, 141f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(658f, 55f, 479f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1055f, 55f, 196f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Six points, two of them with a negative coordinate: (140, -31) at index 3 and
                // (-73, 331) at index 4. The route then ends at (760, 812).
                collection = new WaypointCollection("AirPatrol3");
                waypoint = new Waypoint(new Vector3(214f, 55f, 706f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(546f, 55f, 429f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(765f, 55f, 75f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(140f, 55f, -31f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-73f, 55f, 331f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(760f, 55f, 812f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Six points, from (99, 1032) to (219, 329). Index 4, (829, 55, -144), has the
                // lowest Z of any point in this branch.
                collection = new WaypointCollection("AirPatrol4");
                waypoint = new Waypoint(new Vector3(99f, 55f, 1032f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(770f, 55f, 998f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(802f, 55f, 362f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(468f, 55f, 191f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(829f, 55f, -144f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(219f, 55f, 329f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Six points that go out and back. Indices 0 to 3 are (178, 543), (178, 464),
                // (269, 410) and (310, 408); indices 4 and 5 repeat the positions of indices 2 and
                // 1. The list ends at (178, 464), not at the starting (178, 543), so the first
                // position appears only once.
                collection = new WaypointCollection("VehiclePatrol1");
                waypoint = new Waypoint(new Vector3(178f, 18f, 543f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(178f, 18f, 464f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(269f, 18f, 410f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(310f, 18f, 408f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(269f, 18f, 410f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(178f, 18f, 464f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Eighteen points, mirrored around (554, 18, 514) at index 9. For k from 1 to 8,
                // indices 9 - k and 9 + k hold the same position; for example, indices 8 and 10
                // are both (584, 18, 481). Index 0, (164, 18, 564), has no partner, so the list
                // ends at (215, 18, 638), the position of index 1.
                collection = new WaypointCollection("VehiclePatrol2");
                waypoint = new Waypoint(new Vector3(164f, 18f, 564f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(215f, 18f, 638f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(267f, 18f, 621f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(326f, 18f, 640f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(414f, 18f, 569f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(447f, 18f, 567f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(526f, 18f, 485f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(525f, 18f, 410f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(584f, 18f, 481f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(554f, 18f, 514f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(584f, 18f, 481f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(525f, 18f, 410f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(526f, 18f, 485f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(447f, 18f, 567f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(414f, 18f, 569f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(326f, 18f, 640f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(267f, 18f, 621f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(215f, 18f, 638f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Nineteen points, mirrored around (1149, 18, 654) at index 10. For k from 1 to 8,
                // indices 10 - k and 10 + k hold the same position. Indices 0 and 1, (836, 118)
                // and (876, 156), have no partner, so the list stops at (965, 18, 123), the
                // position of index 2.
                collection = new WaypointCollection("VehiclePatrol3");
                waypoint = new Waypoint(new Vector3(836f, 18f, 118f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(876f, 18f, 156f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(965f, 18f, 123f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1011f, 18f, 224f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1097f, 18f, 233f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1145f, 18f, 176f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1270f, 18f, 310f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1248f, 18f, 341f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1246f, 18f, 476f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1153f, 18f, 484f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1149f, 18f, 654f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1153f, 18f, 484f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1246f, 18f, 476f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1248f, 18f, 341f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1270f, 18f, 310f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1145f, 18f, 176f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1097f, 18f, 233f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1011f, 18f, 224f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(965f, 18f, 123f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Seven points with Y 3. The first, (1600, 3, 1900), is larger in both X and Z
                // than any patrol point in this branch. The other six stay between X 590 and 944
                // and Z 1111 and 1494.
                collection = new WaypointCollection("AttackHelipadWater");
                waypoint = new Waypoint(new Vector3(1600f, 3f, 1900f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(944f, 3f, 1200f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(817f, 3f, 1111f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(627f, 3f, 1197f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(590f, 3f, 1398f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(720f, 3f, 1494f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(934f, 3f, 1353f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // Tenth and last route of mission 2. No AttackHelipadAir is built for this
                // mission.
                WaypointManager.WaypointCollections.Add(collection);
            }
            else if (missionnumber == 3)
            {
                // Mission 3 builds thirteen routes, more than any other branch: four water, four
                // air, four vehicle and one water attack route. WaterPatrol1 and WaterPatrol2
                // repeat mission 1's positions exactly, but as new objects.
                collection = new WaypointCollection("WaterPatrol1");
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Reverse of WaterPatrol1 above, so its last point, (935, 5, -88), holds
                // WaterPatrol1's index-0 position and is numbered 6 here.
                collection = new WaypointCollection("WaterPatrol2");
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Six points, with Z between 958 and 1623. The first point has X 0, which is used
                // as an ordinary coordinate, and index 1 has negative X, (-59, 958).
                collection = new WaypointCollection("WaterPatrol3");
                waypoint = new Waypoint(new Vector3(0f, 5f, 1582f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-59f, 5f, 958f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(284f, 5f, 994f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(605f, 5f, 1116f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(505f, 5f, 1623f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(107f, 5f, 1600f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Six points, from (1485, 5, 1602) through (1509, 5, 982) to (934, 5, 1608). The
                // first and last points share roughly the same Z, around 1600.
                collection = new WaypointCollection("WaterPatrol4");
                waypoint = new Waypoint(new Vector3(1485f, 5f, 1602f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1509f, 5f, 982f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1108f, 5f, 991f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(961f, 5f, 1262f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(704f, 5f, 1456f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(934f, 5f, 1608f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points, from (349, 1498) down to (107, 996), ending at (615, 1101). The X/Z
                // spread covers roughly the same area as WaterPatrol3.
                collection = new WaypointCollection("AirPatrol1");
                waypoint = new Waypoint(new Vector3(349f, 55f, 1498f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(40f, 55f, 1358f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(107f, 55f, 996f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(615f, 55f, 1101f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points, where the first and last share X 909: (909, 1340), (1365, 1057),
                // (1377, 1526) and (909, 1479).
                collection = new WaypointCollection("AirPatrol2");
                waypoint = new Waypoint(new Vector3(909f, 55f, 1340f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1365f, 55f, 1057f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1377f, 55f, 1526f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(909f, 55f, 1479f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points near low X and Z, from (472, 9) to (176, 682). Index 2, (58, 55,
                // -10), has a negative Z.
                collection = new WaypointCollection("AirPatrol3");
                waypoint = new Waypoint(new Vector3(472f, 55f, 9f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(23f, 55f, 398f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(58f, 55f, -10f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(176f, 55f, 682f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points, from (1355, 377) through (1564, 531) to (1069, 33). Index 2, (1450,
                // 55, -2), has a slightly negative Z.
                collection = new WaypointCollection("AirPatrol4");
                waypoint = new Waypoint(new Vector3(1355f, 55f, 377f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1564f, 55f, 531f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1450f, 55f, -2f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1069f, 55f, 33f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Eight points, mirrored around (317, 18, 1400) at index 4. For k from 1 to 3,
                // indices 4 - k and 4 + k are equal; for example, indices 3 and 5 are both (301,
                // 1443). Index 0, (184, 1283), appears once, so the list ends at (145, 18, 1329).
                collection = new WaypointCollection("VehiclePatrol1");
                waypoint = new Waypoint(new Vector3(184f, 18f, 1283f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(145f, 18f, 1329f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(208f, 18f, 1399f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(301f, 18f, 1443f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(317f, 18f, 1400f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(301f, 18f, 1443f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(208f, 18f, 1399f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(145f, 18f, 1329f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Ten points, mirrored around (1248, 18, 1345) at index 5. For k from 1 to 4,
                // indices 5 - k and 5 + k hold the same position. Index 0, (1382, 1372), appears
                // once, and the list ends at (1374, 18, 1441), the position of index 1.
                collection = new WaypointCollection("VehiclePatrol2");
                waypoint = new Waypoint(new Vector3(1382f, 18f, 1372f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1374f, 18f, 1441f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1302f, 18f, 1419f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1270f, 18f, 1404f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1248f, 18f, 1379f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1248f, 18f, 1345f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1248f, 18f, 1379f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1270f, 18f, 1404f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1302f, 18f, 1419f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1374f, 18f, 1441f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Six points, mirrored around (1297, 18, 318) at index 3. Indices 2 and 4 are both
                // (1273, 318), and indices 1 and 5 are both (1215, 306). Index 0, (1141, 218),
                // appears only once.
                collection = new WaypointCollection("VehiclePatrol3");
                waypoint = new Waypoint(new Vector3(1141f, 18f, 218f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1215f, 18f, 306f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1273f, 18f, 318f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1297f, 18f, 318f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1273f, 18f, 318f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1215f, 18f, 306f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points, the shortest vehicle route in this branch. Index 3 repeats the
                // position of index 1, (156, 18, 307), so the route goes out to (191, 299) and
                // comes back to that point.
                collection = new WaypointCollection("VehiclePatrol4");
                waypoint = new Waypoint(new Vector3(152f, 18f, 262f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(156f, 18f, 307f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(191f, 18f, 299f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(156f, 18f, 307f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Six points with Y 3, from (1457, 770) through (778, 577) to (957, 827). Unlike
                // missions 1, 4, 5, 6 and 8, this mission's attack route uses its own positions.
                collection = new WaypointCollection("AttackHelipadWater");
                waypoint = new Waypoint(new Vector3(1457f, 3f, 770f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(924f, 3f, 723f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(778f, 3f, 577f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(556f, 3f, 705f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(586f, 3f, 937f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(957f, 3f, 827f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // Thirteenth and last route of mission 3. If the list was empty before the call,
                // it sits at index 12.
                WaypointManager.WaypointCollections.Add(collection);
            }
            else if (missionnumber == 4)
            {
                // Missions 4, 5, 6 and 8 each build the same seven routes from the same positions
                // as mission 1, without its VehiclePatrol1: WaterPatrol1 to 3, AirPatrol1 to 3 and
                // AttackHelipadWater. Each call creates new objects, so no Waypoint or
                // WaypointCollection is shared between calls.
                collection = new WaypointCollection("WaterPatrol1");
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Reverse of this branch's WaterPatrol1. Its index 0, (153, 5, -150), is numbered
                // 6 in WaterPatrol1.
                collection = new WaypointCollection("WaterPatrol2");
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // The same seventeen positions as mission 1's WaterPatrol3, numbered 0 to 16. The
                // final point, (183, 5, 697), lies near the starting (187, 5, 644).
                collection = new WaypointCollection("WaterPatrol3");
                waypoint = new Waypoint(new Vector3(187f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(256f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(262f, 5f, 560f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(328f, 5f, 515f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(384f, 5f, 563f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(350f, 5f, 620f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(402f, 5f, 667f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(587f, 5f, 626f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(691f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(719f, 5f, 305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(635f, 5f, 144f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(462f, 5f, 58f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(241f, 5f, 70f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(125f, 5f, 190f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(96f, 5f, 360f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(97f, 5f, 537f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(183f, 5f, 697f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points with Y 55, matching mission 1's AirPatrol1. (195, 674) is waypoint 0
                // and (150, 310) is waypoint 3.
                collection = new WaypointCollection("AirPatrol1");
                waypoint = new Waypoint(new Vector3(195f, 55f, 674f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(592f, 55f, 589f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(485f, 55f, 106f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(150f, 55f, 310f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Seven points, as in mission 1. Index 1, (1174, 602), is WaterPatrol1's index-1
                // position (1074, 502) shifted by 100 in X and Z.
                collection = new WaypointCollection("AirPatrol2");
                waypoint = new Waypoint(new Vector3(1034f, 55f, 188f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1174f, 55f, 602f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1110f, 55f, 900f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(708f, 55f, 1122f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(164f, 55f, 909f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(38f, 55f, 436f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(253f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // The zigzag route: X climbs from 94 to 1181 while Z swings between about 50 and
                // about 1300 on every step. There are eight points, numbered 0 to 7.
                collection = new WaypointCollection("AirPatrol3");
                waypoint = new Waypoint(new Vector3(94f, 55f, 96f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(278f, 55f, 1280f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(416f, 55f, 42f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(615f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(770f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(900f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1026f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1181f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // The four Y 3 positions also used in mission 1. The second and third points share
                // Z 1305, and the third and fourth share X 1320.
                collection = new WaypointCollection("AttackHelipadWater");
                waypoint = new Waypoint(new Vector3(1473f, 3f, 1805f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1520f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1705f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // Seventh and last route of mission 4. If the list was empty before the call, it
                // sits at index 6.
                WaypointManager.WaypointCollections.Add(collection);
            }
            else if (missionnumber == 5)
            {
                // Mission 5 builds the same seven routes as mission 4, starting with the
                // seven-point WaterPatrol1 from (935, 5, -88) to (153, 5, -150).
                collection = new WaypointCollection("WaterPatrol1");
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Reversed WaterPatrol1 again. The middle point, index 3 (608, 5, 922), is also
                // index 3 there, because 6 - 3 = 3.
                collection = new WaypointCollection("WaterPatrol2");
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // The seventeen-point water loop from mission 1. It reaches X 719 at index 9,
                // (719, 5, 305), before turning back toward low X.
                collection = new WaypointCollection("WaterPatrol3");
                waypoint = new Waypoint(new Vector3(187f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(256f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(262f, 5f, 560f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(328f, 5f, 515f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(384f, 5f, 563f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(350f, 5f, 620f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(402f, 5f, 667f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(587f, 5f, 626f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(691f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(719f, 5f, 305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(635f, 5f, 144f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(462f, 5f, 58f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(241f, 5f, 70f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(125f, 5f, 190f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(96f, 5f, 360f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(97f, 5f, 537f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(183f, 5f, 697f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four-point air route with Y 55. Its largest X is 592, at index 1.
                collection = new WaypointCollection("AirPatrol1");
                waypoint = new Waypoint(new Vector3(195f, 55f, 674f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(592f, 55f, 589f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(485f, 55f, 106f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(150f, 55f, 310f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Seven-point air route, with the same positions as AirPatrol2 in missions 1, 4, 6
                // and 8. Index 5, (38, 436), has the smallest X.
                collection = new WaypointCollection("AirPatrol2");
                waypoint = new Waypoint(new Vector3(1034f, 55f, 188f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1174f, 55f, 602f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1110f, 55f, 900f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(708f, 55f, 1122f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(164f, 55f, 909f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(38f, 55f, 436f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(253f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // The eight-point zigzag. Low-Z points fall at even indices 0, 2, 4 and 6, and
                // high-Z points at odd indices 1, 3, 5 and 7.
                collection = new WaypointCollection("AirPatrol3");
                waypoint = new Waypoint(new Vector3(94f, 55f, 96f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(278f, 55f, 1280f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(416f, 55f, 42f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(615f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(770f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(900f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1026f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1181f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four Y 3 points from (1473, 1805) to (1320, 1705), as in mission 1, numbered 0
                // to 3.
                collection = new WaypointCollection("AttackHelipadWater");
                waypoint = new Waypoint(new Vector3(1473f, 3f, 1805f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1520f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1705f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // Seventh and last route of mission 5.
                WaypointManager.WaypointCollections.Add(collection);
            }
            else if (missionnumber == 6)
            {
                // Mission 6 repeats mission 4's seven routes position for position. Its
                // WaterPatrol1 has seven points, numbered 0 to 6.
                collection = new WaypointCollection("WaterPatrol1");
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Reverse of the WaterPatrol1 above. Index 1 here, (-78, 5, 236), is index 5
                // there.
                collection = new WaypointCollection("WaterPatrol2");
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // The seventeen-point water route. Index 8, (587, 5, 626), is the midpoint of the
                // list, with eight points on each side.
                collection = new WaypointCollection("WaterPatrol3");
                waypoint = new Waypoint(new Vector3(187f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(256f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(262f, 5f, 560f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(328f, 5f, 515f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(384f, 5f, 563f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(350f, 5f, 620f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(402f, 5f, 667f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(587f, 5f, 626f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(691f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(719f, 5f, 305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(635f, 5f, 144f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(462f, 5f, 58f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(241f, 5f, 70f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(125f, 5f, 190f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(96f, 5f, 360f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(97f, 5f, 537f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(183f, 5f, 697f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four-point air route with Y 55, from (195, 674) to (150, 310).
                collection = new WaypointCollection("AirPatrol1");
                waypoint = new Waypoint(new Vector3(195f, 55f, 674f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(592f, 55f, 589f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(485f, 55f, 106f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(150f, 55f, 310f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Seven-point air route. Its last point, (253, 55, 50), is waypoint 6.
                collection = new WaypointCollection("AirPatrol2");
                waypoint = new Waypoint(new Vector3(1034f, 55f, 188f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1174f, 55f, 602f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1110f, 55f, 900f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(708f, 55f, 1122f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(164f, 55f, 909f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(38f, 55f, 436f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(253f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Eight-point zigzag, from (94, 96) to (1181, 1300). Its largest Z is 1300, at
                // indices 3, 5 and 7.
                collection = new WaypointCollection("AirPatrol3");
                waypoint = new Waypoint(new Vector3(94f, 55f, 96f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(278f, 55f, 1280f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(416f, 55f, 42f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(615f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(770f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(900f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1026f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1181f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Water attack route with four Y 3 points, the same as missions 1, 4, 5 and 8.
                collection = new WaypointCollection("AttackHelipadWater");
                waypoint = new Waypoint(new Vector3(1473f, 3f, 1805f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1520f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1705f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // Seventh and last route of mission 6.
                WaypointManager.WaypointCollections.Add(collection);
            }
            else if (missionnumber == 7)
            {
                // Mission 7 builds six routes: two water and four air, with no vehicle or attack
                // route. WaterPatrol1 uses mission 2's ten positions, from (1400, 5, 142) to
                // (1572, 5, 216).
                collection = new WaypointCollection("WaterPatrol1");
                waypoint = new Waypoint(new Vector3(1400f, 5f, 142f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1251f, 5f, 3f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(560f, 5f, 14f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(750f, 5f, 340f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1057f, 5f, 354f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(978f, 5f, 433f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(905f, 5f, 706f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1150f, 5f, 862f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1504f, 5f, 741f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1572f, 5f, 216f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Nine points, from (38, 5, 1327) to (42, 5, 1503). The first and last X differ by
                // only 4, and the route reaches X 921 at index 6 before turning back.
                collection = new WaypointCollection("WaterPatrol2");
                waypoint = new Waypoint(new Vector3(38f, 5f, 1327f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(80f, 5f, 769f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(360f, 5f, 743f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(595f, 5f, 784f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(509f, 5f, 1135f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(713f, 5f, 1187f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(921f, 5f, 1375f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(730f, 5f, 1595f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(42f, 5f, 1503f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Six air points, from (193, 1204) to (441, 1013). The starting position is also
                // the start of AirPatrol2 below, but each route holds its own Waypoint object.
                collection = new WaypointCollection("AirPatrol1");
                waypoint = new Waypoint(new Vector3(193f, 55f, 1204f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(357f, 55f, 1503f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(724f, 55f, 1299f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(480f, 55f, 834f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(109f, 55f, 892f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(441f, 55f, 1013f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points, sharing the starting (193, 55, 1204) with AirPatrol1. The last
                // point, (-100, 55, 1513), has a negative X.
                collection = new WaypointCollection("AirPatrol2");
                waypoint = new Waypoint(new Vector3(193f, 55f, 1204f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(630f, 55f, 669f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(598f, 55f, 1390f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-100f, 55f, 1513f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four points, from (1347, 345) through (674, 67) and (900, 625) to (1400, 642).
                collection = new WaypointCollection("AirPatrol3");
                waypoint = new Waypoint(new Vector3(1347f, 55f, 345f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(674f, 55f, 67f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(900f, 55f, 625f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1400f, 55f, 642f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Only three points, numbered 0 to 2, the shortest route in this document. The
                // start, (1347, 55, 345), is the same position as AirPatrol3's start.
                collection = new WaypointCollection("AirPatrol4");
                waypoint = new Waypoint(new Vector3(1347f, 55f, 345f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1272f, 55f, 230f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1080f, 55f, 255f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // Sixth and last route of mission 7. If the list was empty before the call, it
                // sits at index 5.
                WaypointManager.WaypointCollections.Add(collection);
            }
            else if (missionnumber == 8)
            {
                // Mission 8 repeats the seven routes of missions 4, 5 and 6 with identical
                // positions. This WaterPatrol1 starts at (935, 5, -88).
                collection = new WaypointCollection("WaterPatrol1");
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // WaterPatrol1 reversed. It ends at (935, 5, -88) as waypoint 6.
                collection = new WaypointCollection("WaterPatrol2");
                waypoint = new Waypoint(new Vector3(153f, 5f, -150f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(-78f, 5f, 236f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(64f, 5f, 709f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(608f, 5f, 922f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1010f, 5f, 800f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1074f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(935f, 5f, -88f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // The seventeen-point water route. It starts at (187, 5, 644), and its index 16
                // point, (183, 5, 697), lies close to that start.
                collection = new WaypointCollection("WaterPatrol3");
                waypoint = new Waypoint(new Vector3(187f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(256f, 5f, 644f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(262f, 5f, 560f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(328f, 5f, 515f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(384f, 5f, 563f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(350f, 5f, 620f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(402f, 5f, 667f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(587f, 5f, 626f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(691f, 5f, 502f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(719f, 5f, 305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(635f, 5f, 144f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(462f, 5f, 58f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(241f, 5f, 70f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(125f, 5f, 190f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(96f, 5f, 360f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(97f, 5f, 537f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(183f, 5f, 697f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Four air points with Y 55. (485, 106) at index 2 has the smallest Z in the
                // route.
                collection = new WaypointCollection("AirPatrol1");
                waypoint = new Waypoint(new Vector3(195f, 55f, 674f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(592f, 55f, 589f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(485f, 55f, 106f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(150f, 55f, 310f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Seven air points. Index 3, (708, 1122), has the largest Z in the route.
                collection = new WaypointCollection("AirPatrol2");
                waypoint = new Waypoint(new Vector3(1034f, 55f, 188f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1174f, 55f, 602f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1110f, 55f, 900f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(708f, 55f, 1122f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(164f, 55f, 909f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(38f, 55f, 436f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(253f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // Eight-point zigzag, where each step moves Z between about 50 and about 1300
                // while X keeps rising.
                collection = new WaypointCollection("AirPatrol3");
                waypoint = new Waypoint(new Vector3(94f, 55f, 96f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(278f, 55f, 1280f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(416f, 55f, 42f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(615f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(770f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(900f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1026f, 55f, 50f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1181f, 55f, 1300f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                WaypointManager.WaypointCollections.Add(collection);
                // The shared four-point water attack route with Y 3, ending at (1320, 1705) as
                // waypoint 3.
                collection = new WaypointCollection("AttackHelipadWater");
                waypoint = new Waypoint(new Vector3(1473f, 3f, 1805f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1520f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1305f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                waypoint = new Waypoint(new Vector3(1320f, 3f, 1705f), 0.0, 0f);
                collection.AddWaypoint(waypoint);
                // Seventh and last route of mission 8, and the last Add in the method.
                WaypointManager.WaypointCollections.Add(collection);
            }
        }
    }
}
