/*
 * Holds one route point: a position, plus direction and distancefromenemy values copied in by the
 * three-argument constructor. waypointnumber stays 0 until WaypointCollection.AddWaypoint sets it
 * to the point's index. The parameterless constructor leaves every field at its default.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using GlobalVariables;
using CollisionDetection;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;

namespace WaypointManagerClassNamespace
{
    public class Waypoint
    {
        #region Variables
        public int waypointnumber;
        public Vector3 position;
        public double direction;
        public float distancefromenemy;
        #endregion
        #region Constructor
        public Waypoint() : base()
        {

        }
        public Waypoint(Vector3 position,double direction, float distancefromenemy)
        {
            this.position = position;
            this.direction = direction;
            this.distancefromenemy = distancefromenemy;
        }
        #endregion

        #region Methods
        #endregion
        #region Update
        #endregion

        #region Draw

        #endregion
    }
}
