/*
 * Carries a requested plot index plus three flags as mutable properties; the class does not derive
 * from System.EventArgs, and its constructor copies its arguments unchanged.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Argument class for requesting to change the current plot index.
    /// </summary>
    public class RequestChangeTrackBarValueEventArgs
    {
        public int Index { get; set; }
        public bool PropagateSync { get; set; }
        public bool BoundToEnd { get; set; }
        public bool SetRequestedTimestamp { get; set; }

        /// <summary>
        /// No range check is made on index, so any int, negative ones included, is stored as is.
        /// </summary>
        public RequestChangeTrackBarValueEventArgs(int index, bool propagateSync, bool boundToEnd, bool setRequestedTimestamp)
        {
            Index = index;
            PropagateSync = propagateSync;
            BoundToEnd = boundToEnd;
            SetRequestedTimestamp = setRequestedTimestamp;
        }
    }
}
