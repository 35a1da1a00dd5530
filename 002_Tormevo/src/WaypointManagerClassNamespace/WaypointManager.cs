/*
 * Keeps one process-wide list of WaypointCollection routes in a static field, which
 * CreateWaypoints fills in build order.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace WaypointManagerClassNamespace
{
    public static class WaypointManager
    {
        public static List<WaypointCollection> WaypointCollections = new List<WaypointCollection>();
    }
}
