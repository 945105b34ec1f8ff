using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers;

namespace ch.AlraBex.Lantaria.Client.Plot.Synchronisation
{
    /// <summary>
    /// Base class for cursor sync event args.
    /// </summary>
    public abstract class CursorSyncEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether only data cursors should be synchronized.
        /// </summary>
        public bool SyncDataCursorsOnly { get; set; }
        
        /// <summary>
        /// Gets a value indicating whether the sync should be propagated.
        /// </summary>
        public bool PropagateSync { get; }
        
        /// <summary>
        /// Gets a value indicating whether the cursor smart loader should be used.
        /// </summary>
        public bool UseCursorSmartLoader { get; }
        
        /// <summary>
        /// Gets the series dimension type.
        /// </summary>
        public SeriesDimensionType SeriesDimensionType { get; }
        
        /// <summary>
        /// Gets a value indicating whether it is bound to the end.
        /// </summary>
        public bool BoundToEnd { get; }

        /// <summary>
        /// Gets the fusion priority.
        /// </summary>
        public abstract int FusionPriority {get;}

        /// <summary>
        /// Gets the timestamps.
        /// </summary>
        public abstract IEnumerable<DateTime> Timestamps {get;}

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorSyncEventArgs"/> class.
        /// </summary>
        /// <param name="propagateSync">A value indicating whether the sync should be propagated.</param>
        /// <param name="useCursorSmartLoader">A value indicating whether the cursor smart loader is used.</param>
        /// <param name="seriesDimensionType">The series dimension type.</param>
        /// <param name="boundToEnd">A value indicating whether it is bound to the end.</param>
        protected CursorSyncEventArgs(bool propagateSync, bool useCursorSmartLoader, SeriesDimensionType seriesDimensionType, bool boundToEnd)
        {
            this.PropagateSync = propagateSync;
            this.UseCursorSmartLoader = useCursorSmartLoader;
            this.SeriesDimensionType = seriesDimensionType;
            this.BoundToEnd = boundToEnd;
            // Starts false on every instance; unlike the other flags, a handler may set it later.
            this.SyncDataCursorsOnly = false;
        }
            
        /// <summary>
        /// Tries to merge with another cursor sync event args.
        /// </summary>
        /// <param name="cursorSyncEventArgsToCompare">The event args to compare.</param>
        /// <returns>True if merge is possible; otherwise, false.</returns>
        public virtual bool TryMerge(CursorSyncEventArgs cursorSyncEventArgsToCompare)
        {
            // Events on different dimension types never merge; subclasses call this first and then
            // add their own type checks.
            return Equals(this.SeriesDimensionType, cursorSyncEventArgsToCompare.SeriesDimensionType);
        }
    }

    /// <summary>
    /// Base class for cursor sync event args with a specific cursor value type.
    /// </summary>
    /// <typeparam name="TCursorValueType">The type of the cursor value.</typeparam>
    public abstract class CursorSyncEventArgs<TCursorValueType> : CursorSyncEventArgs where TCursorValueType : struct
    {
        /// <summary>
        /// Gets the cursor value.
        /// </summary>
        public TCursorValueType CursorValue { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorSyncEventArgs{TCursorValueType}"/> class.
        /// </summary>
        /// <param name="propagateSync">A value indicating whether the sync should be propagated.</param>
        /// <param name="useCursorSmartLoader">A value indicating whether the cursor smart loader is used.</param>
        /// <param name="seriesDimensionType">The series dimension type.</param>
        /// <param name="cursorValue">The cursor value.</param>
        /// <param name="boundToEnd">A value indicating whether it is bound to the end.</param>
        protected CursorSyncEventArgs(bool propagateSync, bool useCursorSmartLoader, SeriesDimensionType seriesDimensionType, TCursorValueType cursorValue, bool boundToEnd) : base(propagateSync, useCursorSmartLoader, seriesDimensionType, boundToEnd)
        {
            this.CursorValue = cursorValue;
        }
    }
    
    /// <summary>
    /// Event args for dual cursor sync (A and B cursors).
    /// </summary>
    /// <typeparam name="TCursorValueType">The type of the cursor value.</typeparam>
    public class DualCursorSyncEventArgs<TCursorValueType> : CursorSyncEventArgs<TCursorValueType> where TCursorValueType : struct
    {
        /// <summary>
        /// Gets the secondary cursor value.
        /// </summary>
        public TCursorValueType SecondaryCursorValue { get; }

        /// <summary>
        /// Gets the fusion priority.
        /// </summary>
        public override int FusionPriority => 100;

        /// <summary>
        /// Gets the timestamps.
        /// </summary>
        public override IEnumerable<DateTime> Timestamps
        {
            get
            {
                // Only a DateTime instantiation yields timestamps, so cursors on any other value
                // type report none.
                if (this is DualCursorSyncEventArgs<DateTime> castedTimeArgs)
                {
                    // Yields both cursors, A first and then B.
                    return new[] { castedTimeArgs.CursorValue, castedTimeArgs.SecondaryCursorValue };
                }

                // Non-time cursors yield an empty sequence, never null.
                return new DateTime[0];
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DualCursorSyncEventArgs{TCursorValueType}"/> class.
        /// </summary>
        /// <param name="propagateSync">A value indicating whether the sync should be propagated.</param>
        /// <param name="useCursorSmartLoader">A value indicating whether the cursor smart loader is used.</param>
        /// <param name="seriesDimensionType">The series dimension type.</param>
        /// <param name="cursorValueA">The A cursor value.</param>
        /// <param name="cursorValueB">The B cursor value.</param>
        public DualCursorSyncEventArgs(bool propagateSync, bool useCursorSmartLoader, SeriesDimensionType seriesDimensionType, TCursorValueType cursorValueA, TCursorValueType cursorValueB) : base(propagateSync, useCursorSmartLoader, seriesDimensionType, cursorValueA, false)
        {
            this.SecondaryCursorValue = cursorValueB;
        }

        /// <summary>
        /// Tries to merge dual cursor sync events.
        /// </summary>
        /// <param name="cursorSyncEventArgsToCompare">The event args to compare.</param>
        /// <returns>True if merge is possible; otherwise, false.</returns>
        public override bool TryMerge(CursorSyncEventArgs cursorSyncEventArgsToCompare)
        {
            // The dimension types must match before the event kinds are compared.
            if(!base.TryMerge(cursorSyncEventArgsToCompare))
            {
                return false;
            }

            // Merges with a single-index or dual event of the same cursor value type; a two-index
            // event never merges here.
            return cursorSyncEventArgsToCompare is SingleCursorSync1IndexEventArgs<TCursorValueType> ||
                   cursorSyncEventArgsToCompare is DualCursorSyncEventArgs<TCursorValueType>;
        }
    }

    /// <summary>
    /// Event args for single cursor sync with single index.
    /// </summary>
    /// <typeparam name="TCursorValueType">The type of the cursor value.</typeparam>
    public class SingleCursorSync1IndexEventArgs<TCursorValueType> : CursorSyncEventArgs<TCursorValueType> where TCursorValueType : struct
    {
        /// <summary>
        /// Gets the fusion priority.
        /// </summary>
        public override int FusionPriority => 10;
        
        /// <summary>
        /// Gets the timestamps.
        /// </summary>
        public override IEnumerable<DateTime> Timestamps
        {
            get
            {
                // Timestamps are reported only when the cursor value type is DateTime.
                if (this is SingleCursorSync1IndexEventArgs<DateTime> castedTimeArgs)
                {
                    return new[] { castedTimeArgs.CursorValue };
                }

                // Empty rather than null, so callers can enumerate the result without a check.
                return new DateTime[0];
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleCursorSync1IndexEventArgs{TCursorValueType}"/> class.
        /// </summary>
        /// <param name="propagateSync">A value indicating whether the sync should be propagated.</param>
        /// <param name="useCursorSmartLoader">A value indicating whether the cursor smart loader is used.</param>
        /// <param name="seriesDimensionType">The series dimension type.</param>
        /// <param name="cursorValue">The cursor value.</param>
        /// <param name="boundToEnd">A value indicating whether it is bound to the end.</param>
        public SingleCursorSync1IndexEventArgs(bool propagateSync, bool useCursorSmartLoader, SeriesDimensionType seriesDimensionType, TCursorValueType cursorValue, bool boundToEnd) : base(propagateSync, useCursorSmartLoader, seriesDimensionType, cursorValue, boundToEnd)
        {
        }
    }

    /// <summary>
    /// Event args for single cursor sync with two indexes.
    /// </summary>
    /// <typeparam name="TCursorValueType">The type of the first cursor value.</typeparam>
    /// <typeparam name="TCursorValueType2">The type of the second cursor value.</typeparam>
    public class SingleCursorSync2IndexesEventArgs<TCursorValueType, TCursorValueType2> : CursorSyncEventArgs<TCursorValueType>, ISingleCursorSync2IndexesEventArgs where TCursorValueType : struct where TCursorValueType2 : struct
    {
        /// <summary>
        /// Gets the second cursor value.
        /// </summary>
        public TCursorValueType2 CursorValue2 { get; }

        /// <summary>
        /// Gets the series dimension type for the second cursor.
        /// </summary>
        public SeriesDimensionType SeriesDimensionType2 { get; }

        /// <summary>
        /// Gets the fusion priority.
        /// </summary>
        public override int FusionPriority => 100;
        
        /// <summary>
        /// Gets the timestamps.
        /// </summary>
        public override IEnumerable<DateTime> Timestamps
        {
            get
            {
                // Each index is checked on its own, so the list holds 0, 1 or 2 timestamps: with a
                // DateTime first value and a double second value, only the first is added.
                var result = new List<DateTime>();

                // Boxing the generic struct value lets a runtime type test pick out DateTime
                // values.
                if(CursorValue is DateTime oldVal)
                {
                    result.Add(oldVal);
                }

                if(CursorValue2 is DateTime newVal)
                {
                    result.Add(newVal);
                }

                return result;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleCursorSync2IndexesEventArgs{TCursorValueType, TCursorValueType2}"/> class.
        /// </summary>
        /// <param name="propagateSync">A value indicating whether the sync should be propagated.</param>
        /// <param name="useCursorSmartLoader">A value indicating whether the cursor smart loader is used.</param>
        /// <param name="seriesDimensionType">The series dimension type.</param>
        /// <param name="seriesDimensionType2">The second series dimension type.</param>
        /// <param name="cursorValue">The first cursor value.</param>
        /// <param name="cursorValue2">The second cursor value.</param>
        /// <param name="boundToEnd">A value indicating whether it is bound to the end.</param>
        public SingleCursorSync2IndexesEventArgs(bool propagateSync, bool useCursorSmartLoader, SeriesDimensionType seriesDimensionType, SeriesDimensionType seriesDimensionType2, TCursorValueType cursorValue, TCursorValueType2 cursorValue2, bool boundToEnd) : base(propagateSync, useCursorSmartLoader, seriesDimensionType, cursorValue, boundToEnd)
        {
            this.SeriesDimensionType2 = seriesDimensionType2;
            this.CursorValue2 = cursorValue2;
        }

        /// <summary>
        /// Tries to merge single cursor sync events with two indexes.
        /// </summary>
        /// <param name="cursorSyncEventArgsToCompare">The event args to compare.</param>
        /// <returns>True if merge is possible; otherwise, false.</returns>
        public override bool TryMerge(CursorSyncEventArgs cursorSyncEventArgsToCompare)
        {
            // The dimension types must match before the event kinds are compared.
            if(!base.TryMerge(cursorSyncEventArgsToCompare))
            {
                return false;
            }

            // Null unless the other event has exactly the same pair of generic value types.
            var typedEventArgsToCompare =
                cursorSyncEventArgsToCompare as SingleCursorSync2IndexesEventArgs<TCursorValueType, TCursorValueType2>;

            // A single-index event of the first value type merges regardless of the second index;
            // another two-index event merges only when its second dimension type also matches.
            return cursorSyncEventArgsToCompare is SingleCursorSync1IndexEventArgs<TCursorValueType> ||
                   (typedEventArgsToCompare != null &&
                   Equals(this.SeriesDimensionType2, typedEventArgsToCompare.SeriesDimensionType2));
        }
    }
}
