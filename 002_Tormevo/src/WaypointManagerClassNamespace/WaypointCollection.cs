/*
 * A named, ordered list of Waypoint objects. AddWaypoint appends a point and stamps it with its
 * new index, Count - 1, so the first point gets 0 and the fifth gets 4. Adding the same object
 * twice leaves it stamped with the later index.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace WaypointManagerClassNamespace
{
    public class WaypointCollection
    {
        #region Variables
        public string name;
        public int size;
        public List<Waypoint> Waypoints = new List<Waypoint>();

        #endregion
        #region Constructor
        public WaypointCollection() : base()
        {

        }
        public WaypointCollection(string name)
        {
            this.name = name;
        }
        #endregion

        #region Methods
        public void AddWaypoint(Waypoint newWaypoint)
        {
            Waypoints.Add(newWaypoint);
            newWaypoint.waypointnumber = Waypoints.Count-1;
        }
        #endregion
        #region Update
        #endregion

        #region Draw

        #endregion
    }
}
