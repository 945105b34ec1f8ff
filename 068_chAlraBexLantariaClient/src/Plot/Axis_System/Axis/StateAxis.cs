/*
 * Keeps a group of state dimensions that all share one state definition (the same state values and
 * short name) and holds a float range over their state indices. Adding or removing a dimension
 * changes the list under a reader-writer lock, then recomputes the range and notifies listeners
 * outside that lock. The first dimension added sets the axis title and state values, and
 * IsCompatible checks every later dimension against them. Changes to the range reach listeners
 * through the forwarded RangeChanged event. Zoom and view-range requests do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.Interfaces;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis
{
    public class StateAxis : AxisSystem.Axis
    {
        #region Constants

        /// <summary>
        /// Margin added above the highest state index when the range is computed; e.g. a dimension
        /// with 3 state values gives a maximum of 2 + 0.2 = 2.2.
        /// </summary>
        private const float MAX_MARGIN = 0.2f;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Serialises SetAutoRange so the Min and Max writes of one recomputation do not interleave
        /// with those of another.
        /// </summary>
        private readonly object _autoRangeLock = new();

        private readonly FloatRange _range;

        /// <summary>
        /// Static, so every StateAxis instance shares one lock. Recursion is allowed because
        /// GetDimensionsRange holds the read lock while reading Dimensions, which takes the lock
        /// again.
        /// </summary>
        private static readonly ReaderWriterLockSlim _dimensionsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private readonly List<IStateDimension> _stateDimensions = new List<IStateDimension>();

        #endregion Fields

        #region Properties

        #region IAxis Members

        public override bool FullyDisplayed => true;

        public override AxisType Type => AxisType.StateAxis;

        public override IEnumerable<IDimension> Dimensions
        {
            get
            {
                _dimensionsLock.EnterReadLock();
                try
                {
                    // Returns a copy, so callers can enumerate it after the lock is released while
                    // other threads add or remove dimensions.
                    return _stateDimensions.ToArray();
                }
                finally
                {
                    _dimensionsLock.ExitReadLock();
                }
            }
        }

        #endregion IAxis Members

        /// <summary>
        /// Title and StateValues start empty and are set from the first dimension added;
        /// IsCompatible compares later definitions against them.
        /// </summary>
        public string Title { get; private set; } = string.Empty;
        public IEnumerable<ILantariaStateValue> StateValues { get; private set; } = Enumerable.Empty<ILantariaStateValue>();

        public IReadOnlyFloatRange Range => _range.ReadOnlyRange;

        #endregion Properties

        #region Constructors

        public StateAxis(PlotModel plotModel) : base(plotModel)
        {
            // Starts with min float.MaxValue and max float.MinValue, an inverted range that stands
            // for an axis with no dimensions. The change event is hooked right after.
            _range = new FloatRange(GetDefaultMinValue(), GetDefaultMaxValue());
            RegisterRangeEvents();
        }

        #endregion Constructors

        #region Methods

        public void AddStateDimension(IStateDimension stateDimension)
        {
            if (stateDimension == null)
            {
                throw new ArgumentNullException(nameof(stateDimension));
            }

            _dimensionsLock.EnterWriteLock();
            try
            {
                // Duplicates and incompatible definitions are rejected before anything is changed.
                if (_stateDimensions.Contains(stateDimension))
                {
                    throw new InvalidOperationException("Dimension already included");
                }
                if (!IsCompatible(stateDimension.StateDefinition))
                {
                    throw new InvalidOperationException("New dimension is not compatible with state axis");
                }
                // Only the first dimension sets StateValues and Title; IsCompatible has already
                // checked that later ones match them.
                if (!StateValues.Any())
                {
                    StateValues = stateDimension.StateDefinition.StateValues;
                }
                if (string.IsNullOrEmpty(Title))
                {
                    Title = stateDimension.StateDefinition.ShortName;
                }

                _stateDimensions.Add(stateDimension);
            }
            finally
            {
                _dimensionsLock.ExitWriteLock();
            }

            // The range is recomputed and listeners are notified after the write lock is released;
            // SetAutoRange takes the read lock itself.
            SetAutoRange();
            NotifyDimensionAdded(stateDimension);
        }

        public void RemoveStateDimension(IStateDimension stateDimension)
        {
            if (stateDimension == null)
            {
                throw new ArgumentNullException(nameof(stateDimension));
            }

            _dimensionsLock.EnterWriteLock();
            try
            {
                if (!_stateDimensions.Contains(stateDimension))
                {
                    throw new InvalidOperationException("Dimension not in axis");
                }

                // Title and StateValues are kept after a removal, even of the last dimension, so
                // IsCompatible still requires the same definition.
                _stateDimensions.Remove(stateDimension);
                SeriesDimensionType = GetSeriesDimensionTypeFromDimensions();
            }
            finally
            {
                _dimensionsLock.ExitWriteLock();
            }

            SetAutoRange();
            NotifyDimensionRemoved(stateDimension);
        }

        /// <summary>
        /// Zoom and view-range requests are ignored; the range only follows the dimensions through
        /// SetAutoRange.
        /// </summary>
        public override void ResetViewRange() { }
        public override void ZoomIn(float zoomFactor) { }
        public override void ZoomOut(float zoomFactor) { }

        public override ZoomSyncEventArgs GetZoomSyncInfo(bool propagateSync)
        {
            //This axis does not support zoom
            return null;
        }

        public bool IsCompatible(ILantariaStateDefinition stateDefinition)
        {
            // An axis with no state values and no title accepts any definition. Otherwise the
            // state values must match through ContentEquals and the short name must be equal.
            if (!StateValues.Any() && string.IsNullOrEmpty(Title))
            {
                return true;
            }
            return StateValues.ContentEquals(stateDefinition.StateValues) && Title != null && Title.Equals(stateDefinition.ShortName);
        }

        #region IDisposable Members

        public override void Dispose()
        {
            // Only detaches the range event handler; the dimension list is not changed.
            UnregisterRangeEvents();
        }

        #endregion IDisposable Members

        #region Range

        protected override void SetAutoRange()
        {
            lock (_autoRangeLock)
            {
                GetDimensionsRange(out float min, out float max);

                _range.Min = min;
                _range.Max = max;
            }
        }

        private void GetDimensionsRange(out float minValue, out float maxValue)
        {
            _dimensionsLock.EnterReadLock();
            try
            {
                // With dimensions, min is 0 and max is the largest StateValuesCount - 1 plus
                // MAX_MARGIN; e.g. counts 3 and 5 give 0 to 4.2. With none, the inverted defaults
                // are restored.
                minValue = Dimensions.Any() ? 0 : GetDefaultMinValue();
                maxValue = Dimensions.Any() ? _stateDimensions.Max(d => d.SeriesDimensionState.StateValuesCount - 1) + MAX_MARGIN : GetDefaultMaxValue();
            }
            finally
            {
                _dimensionsLock.ExitReadLock();
            }
        }

        private static float GetDefaultMinValue()
        {
            return float.MaxValue;
        }

        private static float GetDefaultMaxValue()
        {
            return float.MinValue;
        }

        private void RegisterRangeEvents()
        {
            _range.RangeChanged += OnRangeChanged;
        }

        private void UnregisterRangeEvents()
        {
            _range.RangeChanged -= OnRangeChanged;
        }

        /// <summary>
        /// Passes the range's own change event on to axis listeners, so range updates made by
        /// SetAutoRange reach them.
        /// </summary>
        private void OnRangeChanged(object sender, EventArgs args)
        {
            NotifyRangeChanged(sender, args);
        }

        #endregion Range

        #endregion Methods
    }
}
