/*
 * Stores named routes of waypoints, each waypoint holding a position, a timeout and a speed
 * adjustment, plus a manager that holds the routes and finds one by name. Lookup is a linear scan
 * in insertion order.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WaypointManagerClassNamespace
{
    public class Waypoint
    {
        public Vector3 Position;
        public double TimeOut;
        public float SpeedAdjustment;

        public Waypoint(Vector3 pos, double timeout, float speedadj)
        {
            this.Position = pos;
            this.TimeOut = timeout;
            this.SpeedAdjustment = speedadj;
        }
    }

    public class WaypointCollection
    {
        public List<Waypoint> Waypoints;

        private String Name;

        public WaypointCollection(String name)
        {
            this.Name = name;
            this.Waypoints = new List<Waypoint>();
        }

        public void SetName(String name)
        {
            this.Name = name;
        }

        public String GetName()
        {
            return this.Name;
        }

        public void AddWaypoint(Waypoint wp)
        {
            this.Waypoints.Add(wp);
        }
    }

    public class WaypointManagerClass
    {
        public List<WaypointCollection> WaypointCollections;

        public WaypointManagerClass()
        {
            WaypointCollections = new List<WaypointCollection>();
        }

        /// <summary>
        /// Matches names with ordinal string equality and returns the first hit, so with duplicate
        /// names the earliest added route wins. Returns null when no name matches.
        /// </summary>
        public WaypointCollection GetCollection(String name)
        {
            for (int i = 0; i < this.WaypointCollections.Count; ++i)
            {
                if (this.WaypointCollections[i].GetName() == name)
                {
                    return this.WaypointCollections[i];
                }
            }
            return null;
        }

        public void ClearAll()
        {
            WaypointCollections.Clear();
        }
    }
}
