/*
 * Defines the zoom direction and a mutable set of zoom values, and pairs them in event arguments
 * for zoom-change notifications. ZoomChangedEventArgs only carries these values and does no work
 * of its own.
 */
using System.Collections.Generic;
using System;
using System.Windows;

namespace CyleMex.OscilloScope.Chart
{
    /// <summary>
    /// The direction of a zoom change.
    /// </summary>
    public enum Direction
    {
        ZoomIn,
        ZoomOut
    }

    public class ZoomProperty
    {
        public ZoomProperty()
        {
            // Starts as an empty dictionary, so callers can add entries without a null check
            // unless the property is replaced.
            ValueRanges = new Dictionary<int, double>();
        }
        public double LocationX { get; set; }
        public double PointRange { get; set; }
        public Dictionary<int, double> ValueRanges { get; set; }

        public double LocationY { get; set; }
        public double RateX { get; set; }
        public double RateY { get; set; }
    }

    public class ZoomChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// This constructor leaves ZoomProperty null and Direction at ZoomIn, the enum's first
        /// value.
        /// </summary>
        public ZoomChangedEventArgs() { }
        public ZoomChangedEventArgs(Direction direct, ZoomProperty prop)
        {
            Direction = direct;
            ZoomProperty = prop;
        }

        public Direction Direction { get; set; }

        public ZoomProperty ZoomProperty { get; set; }
    }
}
