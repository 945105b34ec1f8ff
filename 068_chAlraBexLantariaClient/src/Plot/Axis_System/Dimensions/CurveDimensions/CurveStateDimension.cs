/*
 * Holds a local float copy of one curve's values for a state dimension, read through
 * Curve.SeriesAdapter, and attaches itself to a StateAxis. Setting StateAxis removes the dimension
 * from its old axis and then adds it to the new one, which throws if the new axis holds a
 * different state definition. InitializeValues fills the value list and ClearValues empties it,
 * both only while AxisSystemData is active. HandlePointsChanged patches it point by point. All
 * reads and writes of the list go through the inherited Lock, and readers get copies or lookups
 * done by SeriesHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.Interfaces;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.CurveDimensions
{
    public class CurveStateDimension : CurveDimension, IStateDimension
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("CurveStateDimension");

        /// <summary>
        /// Local values, kept in step with the curve's points by index; guarded by the inherited
        /// Lock.
        /// </summary>
        private readonly List<float> _values = new List<float>();

        private StateAxis _stateAxis;

        #endregion Fields

        #region Properties

        public override ISeriesDimension SeriesDimension => SeriesDimensionState;

        #region IStateDimension Members

        public ILantariaStateDefinition StateDefinition => SeriesDimensionState.StateDefinition;

        public ISeriesDimensionState SeriesDimensionState { get; }

        public override bool SupportSlowRollCompensation { get { return false; } }

        #endregion IStateDimension Members

        public override AxisSystem.Axis Axis => _stateAxis;

        public StateAxis StateAxis
        {
            get => _stateAxis;
            set
            {
                // Removal from the old axis comes before assignment, so the dimension is in at
                // most one StateAxis; assigning null only detaches it.
                _stateAxis?.RemoveStateDimension(this);
                _stateAxis = value;
                _stateAxis?.AddStateDimension(this);
            }
        }

        public FloatRange Range { get; }

        #endregion Properties

        #region Constructors

        public CurveStateDimension(ISeriesDimensionState seriesDimension) : base()
        {
            SeriesDimensionState = seriesDimension ?? throw new ArgumentNullException("seriesDimension");
            // Covers 0 to StateValuesCount, e.g. 0 to 4 for four states. The axis range for the
            // same dimension instead ends at the last index plus a margin.
            Range = new FloatRange(0, SeriesDimensionState.StateValuesCount);
        }

        #endregion Constructors

        #region Methods

        public override void Dispose()
        {
            base.Dispose();

            // After base disposal, the dimension is detached from its axis under its own write
            // lock.
            Lock.EnterWriteLock();
            try
            {
                StateAxis = null;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #region IStateDimension Members

        public bool TryGetValue(double index, out float value)
        {
            Lock.EnterReadLock();
            try
            {
                // Lookup by a fractional index is passed to SeriesHelper while the read lock is
                // held, so the list cannot change during the read.
                return SeriesHelper.GetValueFromIndex(index, _values, out value);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public float[] GetValues()
        {
            Lock.EnterReadLock();
            try
            {
                // Returns a copy, so the caller never sees later edits.
                return _values.ToArray();
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        public IndexMode GetIndex(float value, out double index)
        {
            Lock.EnterReadLock();
            try
            {
                return SeriesHelper.GetIndexFromArray(value, _values, out index, false);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }
        #endregion IStateDimension Members

        protected override void InitializeValues()
        {
            // Values are loaded only while AxisSystemData is active; otherwise the list stays as
            // it is.
            if (AxisSystemData.Active)
            {
                // The upgradeable read lock moves up to the write lock, so the clear and the
                // refill happen as one step and readers never see a half-filled list.
                Lock.EnterUpgradeableReadLock();
                try
                {
                    Lock.EnterWriteLock();
                    try
                    {
                        _values.Clear();
                        _values.AddRange(GetCurveValues());
                    }
                    finally
                    {
                        Lock.ExitWriteLock();
                    }
                }
                finally
                {
                    Lock.ExitUpgradeableReadLock();
                }
            }
        }

        protected override void HandleAxisSystemDataSeriesModified()
        {
        }

        protected override void ClearValues()
        {
            // Same active check as InitializeValues: an inactive data set leaves the values in
            // place.
            if (AxisSystemData.Active)
            {
                Lock.EnterUpgradeableReadLock();
                try
                {
                    Lock.EnterWriteLock();
                    try
                    {
                        _values.Clear();
                    }
                    finally
                    {
                        Lock.ExitWriteLock();
                    }
                }
                finally
                {
                    Lock.ExitUpgradeableReadLock();
                }
            }
        }

        protected override void HandlePointsChanged(IEnumerable<KeyValuePair<OperationType, int>> itemsChanges)
        {
            // Changes are applied in the given order under one write lock, so each index refers to
            // the list as already changed by earlier entries. For example, with 3 values, Add 3
            // appends a point and a following Remove 3 removes that same point.
            Lock.EnterWriteLock();
            try
            {
                foreach (KeyValuePair<OperationType, int> changes in itemsChanges)
                {
                    // OperationType values other than Add, Remove and Update match no case and are
                    // ignored.
                    switch (changes.Key)
                    {
                        case OperationType.Add:
                            {
                                // A bad index is logged and that change is skipped; the remaining
                                // changes are still applied.
                                try
                                {
                                    InsertPoint(changes.Value);
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    _logger.Error("Insert at invalid index {0}, ignoring this operation", changes.Value);
                                }
                                break;
                            }

                        case OperationType.Remove:
                            {
                                try
                                {
                                    RemovePoint(changes.Value);
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    _logger.Error("Remove at invalid index {0}, ignoring this operation", changes.Value);
                                }
                                break;
                            }

                        case OperationType.Update:
                            {
                                try
                                {
                                    UpdatePoint(changes.Value);
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    _logger.Error("Remove at invalid index {0}, ignoring this operation", changes.Value);
                                }
                                break;
                            }
                    }
                }
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #region Values update

        private IEnumerable<float> GetCurveValues()
        {
            // Full reload of this dimension's values, as floats, from the curve's series adapter.
            return Curve.SeriesAdapter.GetValues<float>(SeriesDimensionState);
        }

        private bool GetCurveValue(double index, out float value)
        {
            return Curve.SeriesAdapter.GetValue<float>(index, SeriesDimensionState, out value);
        }

        private void InsertPoint(int index)
        {
            // An index equal to Count is allowed and appends. Anything outside 0..Count is logged
            // and throws.
            if (index < 0 || index > _values.Count)
            {
                _logger.Error("Data curve {2} contains {1} values and can not be inserted at {0}", index, _values.Count, Curve.DataSeries);
                throw new IndexOutOfRangeException();
            }

            // If the adapter has no value at this index, 0 is stored, so the list still gains one
            // entry per inserted point.
            if (!GetCurveValue(index, out float value))
            {
                value = 0;
            }

            _values.Insert(index, value);
        }

        private void RemovePoint(int index)
        {
            // Valid indices are 0..Count-1, so on an empty list every index is rejected.
            if (index < 0 || index > _values.Count - 1)
            {
                _logger.Error("Data curve {2} contains {1} values and can not be removed from {0}", index, _values.Count, Curve.DataSeries);
                throw new IndexOutOfRangeException();
            }

            _values.RemoveAt(index);
        }

        private void UpdatePoint(int index)
        {
            if (index < 0 || index > _values.Count - 1)
            {
                _logger.Error("Data curve {2} contains {1} values and point at {0} can not be updated", index, _values.Count, Curve.DataSeries);
                throw new IndexOutOfRangeException();
            }

            // Same fallback as InsertPoint: a missing adapter value overwrites the entry with 0.
            if (!GetCurveValue(index, out float value))
            {
                value = 0;
            }

            _values[index] = value;
        }

        #endregion Values update

        #endregion Methods
    }
}
