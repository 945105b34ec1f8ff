using System;
using System.Collections.Generic;
using System.Threading;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	/// <summary>
	/// Represents a dimension associated with an <see cref="AxisSystemData"/> instance
	/// </summary>
	public abstract class AxisSystemDataDimension<T> : IDisposable
		where T : AxisSystemData
	{
		/// <summary>
		/// Gets the series dimension
		/// </summary>
		public abstract ISeriesDimension SeriesDimension { get; }

		/// <summary>
		/// Gets the axis monitored by this instance
		/// </summary>
		public abstract Axis Axis { get; }

		/// <summary>
		/// Handles <see cref="AxisSystemData.Series"/> modified events
		/// </summary>
		protected abstract void HandleAxisSystemDataSeriesModified();


		/// <summary>
		/// Initializes all values based on the axis system data as well as the axis
		/// </summary>
		protected abstract void InitializeValues();

		/// <summary>
		/// Clears all values based on the axis system data as well as the axis
		/// </summary>
		protected abstract void ClearValues();

		/// <summary>
		/// Gets a boolean indicating whether the dimension is active or not
		/// </summary>
		public bool IsActive
		{
			get
			{
				if(AxisSystemData is null)
				{
					return false;
				}

				return AxisSystemData.Active;
            }
		}

		/// <summary>
		/// Gets the name of the dimension
		/// </summary>
		public string Name
		{
			get
			{
				if (SeriesDimension is null)
				{
					return null;
				}

				return SeriesDimension.DimensionType.Name;
			}
		}

		/// <summary>
		/// Gets the series dimension type
		/// </summary>
		public virtual SeriesDimensionType SeriesDimensionType => SeriesDimension.DimensionType;

		/// <summary>
		/// Gets the descriptor of this dimension
		/// </summary>
		public DimensionDescriptor Descriptor
		{
			get
			{
				return new DimensionDescriptor(SeriesDimensionType, Axis.Id);
            }
		}

		/// <summary>
		/// Gets or sets the <see cref="AxisSystemData"/> instance
		/// </summary>
		protected T AxisSystemData
		{
			get => m_axisSystemData;
			set
			{
				// Detaches from the previous series before the field changes, so the handler is
				// removed from the same series it was added to.
				if (AxisSystemData is not null) UnregisterAxisSystemDataEvents();

				m_axisSystemData = value;

				// Attaching only after the field is set lets RegisterAxisSystemDataEvents read the
				// new instance's Series.
				if (AxisSystemData is not null) RegisterAxisSystemDataEvents();
			}
		}

		/// <summary>
		/// Handles <see cref="AxisSystemData.ActiveChanged"/> event
		/// </summary>
		public virtual void HandleAxisSystemDataActiveStateChanged()
		{
            Lock.EnterWriteLock();

            try
            {
                // Values are rebuilt only on activation; becoming inactive leaves the current
                // values and range in place.
                if (m_axisSystemData.Active)
                {
                    InitializeValues();
                }
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// A lock providing multithreaded read and write access to all members
		/// </summary>
		protected readonly ReaderWriterLockSlim Lock = new(LockRecursionPolicy.SupportsRecursion);
		private T m_axisSystemData;

		#region IDisposable Members
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="AxisSystemData"/> and optionally releases the managed resources
		/// </summary>
		public virtual void Dispose()
		{
            Lock.EnterWriteLock();

            try
            {
                if (m_axisSystemData is not null)
                {
                    UnregisterAxisSystemDataEvents();
                }
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}
		#endregion

		#region Event Registration
		private void RegisterAxisSystemDataEvents()
		{
			// Only IDataSeries raises SeriesModified; any other series kind leaves this dimension
			// unsubscribed.
			if (m_axisSystemData.Series is IDataSeries dataSeries)
			{
				dataSeries.SeriesModified += OnAxisSystemDataSeriesSeriesModified;
			}
		}

		private void UnregisterAxisSystemDataEvents()
		{
			if (m_axisSystemData.Series is IDataSeries dataSeries)
			{
				dataSeries.SeriesModified -= OnAxisSystemDataSeriesSeriesModified;
			}
		}
		#endregion

		#region Event Handlers
		private void OnAxisSystemDataSeriesSeriesModified(object sender, EventArgs e)
		{
			// Events arriving while the data is inactive are dropped, so an inactive dimension
			// keeps its last values until it is reinitialized.
			if (AxisSystemData is not null && AxisSystemData.Active)
			{
				HandleAxisSystemDataSeriesModified();
			}
		}
		#endregion
	}

	/// <summary>
	/// A dimension of a <see cref="Curve"/>
	/// </summary>
	/// <seealso cref="TimeDimension"/>
	public abstract class CurveDimension : AxisSystemDataDimension<Curve>, IDimension
	{
		#region Public Properties /////////////////////////////////////
		/// <summary>
		/// Gets the <see cref="Curve"/> this dimension is associated with
		/// </summary>
		public Curve Curve
		{
			get
			{
				return base.AxisSystemData;
            }
			set
			{
                Lock.EnterWriteLock();

                try
				{
					// Curve events are removed while the old curve is still stored, since
					// UnregisterCurveEvents reads the Curve property.
					if (base.AxisSystemData is not null)
					{
						UnregisterCurveEvents();
					}

					// Assigning through the base setter also moves the series-modified
					// subscription to the new curve.
					base.AxisSystemData = value;

					if (base.AxisSystemData is not null)
					{
						// Values are loaded before curve events are attached, so no point change
						// can be applied to a list that is still being filled.
						if (base.AxisSystemData.Active)
						{
							InitializeValues();

						}
						RegisterCurveEvents();
					}
				}
				finally
				{
					Lock.ExitWriteLock();
				}
			}
		}


		/// <summary>
		/// Gets a boolean indicating if the slow roll compensation is applicable or not
		/// </summary>
		public abstract bool SupportSlowRollCompensation { get; }

		/// <inheritdoc />
		public AxisSystemData AxisSystemData => Curve;
        #endregion /////////////////////////////////////////////////////////////


        #region IDimension Members
        /// <inheritdoc />
        public void HandleDataLimitationChanged()
		{
			// Runs without taking the lock here; InitializeValues takes the locks it needs itself.
			InitializeValues();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Handles <see cref="Plot.AxisSystem"/> rebuilt event
		/// </summary>
		public void HandleCurveRebuilt()
		{
			InitializeValues();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="CurveDimension"/> and optionally releases the managed resources
		/// </summary>
		public override void Dispose()
		{
			// The base class releases its series subscription first; the curve handlers are then
			// removed under a separate write lock.
			base.Dispose();

            Lock.EnterWriteLock();

            try
            {
                if (Curve is not null)
                {
                    UnregisterCurveEvents();
                }
			}
			finally
			{
				Lock.ExitWriteLock();
			}

		}
		#endregion /////////////////////////////////////////////////////////////

		#region Protected Methods
		/// <summary>
		/// Handles the <see cref="Curve.BaselineData"/> changed events
		/// </summary>
		protected virtual void HandleCurveBaselineDataChanged()
		{
            Lock.EnterWriteLock();

            try
            {
                switch (Curve.BaselineMode)
                {
                    // With baseline off, new baseline data leaves the values untouched.
                    case BaselineMode.Off:
                        break;
                    case BaselineMode.Overlaid:
                    case BaselineMode.Deviation:
                        InitializeValues();
                        break;
                    default:
						// Any baseline mode not listed is rejected, so a new mode must be added
						// here before it can be used.
						throw new NotSupportedException(string.Format(Plot.Properties.Resources.ID_NOT_SUPPORTED_UNIT_IS, Curve.BaselineMode));
                }
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Handles the <see cref="Curve.BaselineMode"/> changed event
		/// </summary>
		protected virtual void HandleCurveBaselineModeChanged()
		{
            Lock.EnterWriteLock();

            try
            {
                InitializeValues();
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Handles the <see cref="Curve.ApplySlowRollCompensation"/> event
		/// </summary>
		protected virtual void HandleCurveApplySlowRollCompensationChanged()
		{
            Lock.EnterWriteLock();

            try
            {
                // Dimensions that do not support compensation ignore the switch, since their
                // values do not depend on it.
                if (!SupportSlowRollCompensation)
                {
                    return;
                }

                InitializeValues();
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Handles the <see cref="Curve.SlowRollData"/> changed event
		/// </summary>
		protected virtual void HandleCurveSlowRollDataChanged()
		{
            Lock.EnterWriteLock();

            try
            {
                // Slow-roll data changes only matter when compensation is applied; a dimension
                // without compensation support always reinitializes.
                if (SupportSlowRollCompensation && !Curve.ApplySlowRollCompensation)
                {
                    return;
                }

                InitializeValues();
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}
		#endregion /////////////////////////////////////////////////////////////

		#region Curve Events Registration and Handlers

		/// <summary>
		/// Handles the <see cref="Curve.CurvePointsChanged"/> events
		/// </summary>
		protected abstract void HandlePointsChanged(IEnumerable<KeyValuePair<OperationType, int>> itemsChanges);

		/// <summary>
		/// Handles the <see cref="Curve.CurveAllPointsUpdated"/> events
		/// </summary>
		protected void HandleAllPointsUpdated()
		{
			InitializeValues();
		}

		/// <summary>
		/// Handles the <see cref="Curve.CurveAllPointsRemoved"/> event
		/// </summary>
		protected void HandleAllPointsRemoved()
		{
			// Unlike the other handlers, clearing does not check the baseline or slow-roll
			// settings.
			ClearValues();
		}

		private void RegisterCurveEvents()
		{
			Curve.CurvePointsChanged += OnCurvePointChanged;
			Curve.CurveAllPointsUpdated += OnCurveAllPointsUpdated;
			Curve.CurveAllPointsRemoved += OnSeriesAdapterCurveAllPointsRemoved;
			Curve.BaselineModeChanged += OnCurveBaselineModeChanged;
			Curve.BaselineDataChanged += OnCurveBaselineDataChanged;
			Curve.ApplySlowRollCompensationChanged += OnCurveApplySlowRollCompensationChanged;
			Curve.SlowRollDataChanged += OnCurveSlowRollDataChanged;
		}

		private void UnregisterCurveEvents()
		{
			Curve.CurvePointsChanged -= OnCurvePointChanged;
			Curve.CurveAllPointsUpdated -= OnCurveAllPointsUpdated;
			Curve.CurveAllPointsRemoved -= OnSeriesAdapterCurveAllPointsRemoved;
			Curve.BaselineModeChanged -= OnCurveBaselineModeChanged;
			Curve.BaselineDataChanged -= OnCurveBaselineDataChanged;
			Curve.ApplySlowRollCompensationChanged -= OnCurveApplySlowRollCompensationChanged;
			Curve.SlowRollDataChanged -= OnCurveSlowRollDataChanged;
		}

		#endregion


		#region Curve Event Handlers

		private void OnCurveBaselineDataChanged(AxisSystemData sender, EventArgs args)
		{
			HandleCurveBaselineDataChanged();
		}

		private void OnCurveBaselineModeChanged(AxisSystemData sender, EventArgs args)
		{
			HandleCurveBaselineModeChanged();
		}

		private void OnCurveApplySlowRollCompensationChanged(AxisSystemData sender, EventArgs args)
		{
			HandleCurveApplySlowRollCompensationChanged();
		}

		private void OnCurveSlowRollDataChanged(AxisSystemData sender, EventArgs args)
		{
			HandleCurveSlowRollDataChanged();
		}

		private void OnCurvePointChanged(object sender, MultipleOrderedItemsEventsArgs<int> e)
		{
			HandlePointsChanged(e.ItemsChanges);
		}

		private void OnCurveAllPointsUpdated(object sender, EventArgs args)
		{
			HandleAllPointsUpdated();
		}
		private void OnSeriesAdapterCurveAllPointsRemoved(object sender, EventArgs args)
		{
			HandleAllPointsRemoved();
		}
		#endregion
	}

}
