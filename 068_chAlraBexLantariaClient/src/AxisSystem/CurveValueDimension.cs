/*
 * Mirrors a float series dimension onto a curve's value axis. It caches the dimension's unit,
 * rectifier, angle convention, decimal places and decibel reference settings, and keeps the
 * plotted values in lists chosen by the curve's baseline mode. InitializeValues refills those
 * lists from the curve's series adapter, applying slow-roll compensation and FSD or decibel
 * conversion according to ValueMode. HandlePointsChanged patches the lists point by point, then
 * either recomputes Range or widens it. Setters push to the series dimension only while the curve
 * is active, and HandleAxisSystemDataActiveStateChanged pushes every cached setting on activation.
 * The inherited reader/writer Lock guards the lists.
 */
namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
	using ch.AlraBex.Lantaria.Client.Plot;
	using ch.AlraBex.Lantaria.Client.Series;
	using ch.AlraBex.Lantaria.Common.Configuration.Range;
	using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

	/// <summary>
	/// Curve dimension.
	/// </summary>
	public sealed class CurveValueDimension : CurveDimension, IValueDimension
	{
		#region Events

		/// <summary>
		/// Occurs when the unit has changed.
		/// </summary>
		public event EventHandler UnitChanged;

		/// <summary>
		/// Occurs when the rectifier has changed.
		/// </summary>
		public event EventHandler RectifierChanged;

		/// <summary>
		/// Occurs when the angle convention has changed.
		/// </summary>
		public event EventHandler AngleConventionChanged;

		/// <summary>
		/// Occurs when the value mode has changed.
		/// </summary>
		public event EventHandler ValueModeChanged;

		/// <summary>
		/// Occurs when the series has been modified.
		/// </summary>
		public event EventHandler SeriesModified;

		/// <summary>
		/// Occurs when the number of decimal places has changed.
		/// </summary>
		public event EventHandler DecimalPlacesChanged;

		/// <summary>
		/// Occurs when the  automatic reference calculation flag value has changed.
		/// </summary>
		public event EventHandler UseDecibelsAutoReferenceLevelChanged;

		/// <summary>
		/// Occurs when the manual reference has changed.
		/// </summary>
		public event EventHandler DecibelsManualReferenceLevelChanged;

		/// <summary>
		/// Occurs when the curve format has changed.
		/// </summary>
		public event EventHandler CurveFormatChanged;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the series dimension.
		/// </summary>
		public override ISeriesDimension SeriesDimension => this.SeriesDimensionFloat;

		/// <summary>
		/// Gets the float series dimension.
		/// </summary>
		public ISeriesDimensionFloat SeriesDimensionFloat { get; }

		/// <summary>
		/// Gets the associated axis.
		/// </summary>
		public sealed override Axis Axis => this._axis;

		/// <summary>
		/// Gets or sets the value axis.
		/// </summary>
		public ValueAxis ValueAxis
		{
			get => this._axis;
			set
			{
				// The dimension detaches from the old axis before it stores the new one, so
				// through this setter it stays registered with no axis other than the one it
				// holds. Assigning null only detaches, which Dispose relies on.
				this._axis?.RemoveValueDimension(this);
				this._axis = value;
				this._axis?.AddValueDimension(this);
			}
		}

		/// <summary>
		/// Gets the physical quantity.
		/// </summary>
		public PhysicalQuantity PhysicalQuantity { get; }

		/// <summary>
		/// Gets or set the unit.
		/// </summary>
		public Unit Unit
		{
			get => this._unit;
			set
			{
				// A null unit, or a dimension without a physical quantity, skips the check.
				// Otherwise the unit must belong to the quantity's units group, and a mismatch
				// throws before anything is stored.
				if (value != null && this.PhysicalQuantity != null && !value.UnitsGroup.Equals(this.PhysicalQuantity.UnitsGroup))
				{
					throw new InvalidOperationException($"Unit '{value}' cannot be used with physical quantity '{this.PhysicalQuantity}'!");
				}

				// The unit is cached even while the curve is inactive and reaches the series
				// dimension later through HandleAxisSystemDataActiveStateChanged. This setter
				// raises no UnitChanged itself; that event comes only from the series dimension's
				// unit handler below.
				this._unit = value;

				if (this.Curve != null && this.Curve.Active)
				{
					this.SeriesDimensionFloat.Unit = this._unit;
				}
			}
		}

		/// <summary>
		/// Gets or sets the rectifier.
		/// </summary>
		public Rectifier Rectifier 
		{
			get => this._rectifier;
			set 
			{
				// This follows the same write-through rule as Unit: the value is always cached,
				// pushed to the series dimension only for an active curve, and no event is raised
				// from here.
				this._rectifier = value;
				if (this.Curve != null && this.Curve.Active)
				{
					this.SeriesDimensionFloat.Rectifier = this._rectifier;
				}
			}
		}

		/// <summary>
		/// Gets or sets the angle convention.
		/// </summary>
		public AngleConvention AngleConvention { get => this._angleConvention;
			set
			{
				// The value is cached and pushed only for an active curve; AngleConventionChanged
				// is raised only when the series dimension reports a change.
				this._angleConvention = value;
				if (this.Curve != null && this.Curve.Active)
				{
					this.SeriesDimensionFloat.AngleConvention = this._angleConvention;
				}
			}
		}

		/// <summary>
		/// Gets or sets the value mode.
		/// </summary>
		public ValueMode ValueMode
		{
			get => this._valueMode;
			set
			{
				// An unchanged mode returns early, so the values are not rebuilt and
				// ValueModeChanged is not raised.
				if (value == this._valueMode)
				{
					return;
				}

				// The field is set before InitializeValues because every fetch helper chooses its
				// series call from _valueMode. Rebuilding first would reload the values in the old
				// mode.
				this._valueMode = value;
				this.InitializeValues();

				if (this.Curve != null && this.Curve.Active)
				{
					// UseDecibelValues is true for Decibels and DecibelsFsd, and false for
					// EngineeringUnits and Fsd.
					this.SeriesDimensionFloat.UseDecibelValues = this._valueMode == ValueMode.Decibels || this._valueMode == ValueMode.DecibelsFsd;
				}

				this.NotifyValueModeChanged();
			}
		}

		/// <summary>
		/// Gets the full display range.
		/// </summary>
		public FloatRange FullDisplayRange => this.SeriesDimensionFloat.FullDisplayRange;

		/// <summary>
		/// Gets the range.
		/// </summary>
		public FloatRange Range { get; }

		/// <summary>
		/// Gets a value indicating whether slow roll compensation is supported by this instance.
		/// </summary>
		public override bool SupportSlowRollCompensation
		{
			get
			{
				// Curve is dereferenced without a null check. A series that is not an
				// ISlowRollSeries rules out compensation whatever the dimension type.
				if (!(this.Curve.Series is ISlowRollSeries))
				{
					return false;
				}

				// Only amplitude and phase dimensions take part in slow-roll compensation,
				// matching the dimension-type checks in GetCurveValue and GetCurveValues.
				return this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Amplitude) || this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Phase);
			}
		}

		/// <summary>
		/// Gets or set the number of digits to display.
		/// </summary>
		public int DecimalPlaces
		{
			get => this._decimalPlaces;
			set 
			{
				// The value is cached and pushed like the other settings. DecimalPlacesChanged is
				// raised only when the series dimension reports a change.
				this._decimalPlaces = value;

				if (this.Curve != null && this.Curve.Active)
				{
					this.SeriesDimensionFloat.DecimalPlaces = this._decimalPlaces;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether decibels auto reference level is used.
		/// </summary>
		public bool UseDecibelsAutoReferenceLevel 
		{
			get => this._useDecibelsAutoReferenceLevel;
			set 
			{
				// The flag is cached and pushed only for an active curve. Its event and a rebuild
				// of the values come from the series dimension's handler, not from this setter.
				this._useDecibelsAutoReferenceLevel = value;

				if (this.Curve != null && this.Curve.Active)
				{
					this.SeriesDimensionFloat.UseDecibelsAutoReferenceLevel = this._useDecibelsAutoReferenceLevel;
				}
			}
		}

		/// <summary>
		/// Gets or sets decibels manual reference level.
		/// </summary>
		public float DecibelsManualReferenceLevel 
		{
			get => this._decibelsManualReferenceLevel;
			set 
			{
				// The level follows the same rule: cached always, pushed only for an active curve,
				// with no event raised here.
				this._decibelsManualReferenceLevel = value;
				if (this.Curve != null && this.Curve.Active)
				{
					this.SeriesDimensionFloat.DecibelsManualReferenceLevel = this._decibelsManualReferenceLevel;
				}
			}
		}

		/// <summary>
		/// Gets or sets the curve format.
		/// </summary>
		public CurveFormat CurveFormat
		{
			get => this._curveFormat;
			set
			{
				// Like ValueMode, an unchanged format is ignored. The format is kept only here and
				// is never pushed to the series dimension.
				if (this._curveFormat == value)
				{
					return;
				}

				this._curveFormat = value;
				this.NotifyCurveFormatChanged();
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// Backing field for ValueAxis, which is also returned as the base Axis.
		/// </summary>
		private ValueAxis _axis;
		/// <summary>
		/// Each fetch helper selects its series call from this field. It starts as
		/// EngineeringUnits.
		/// </summary>
		private ValueMode _valueMode;
		/// <summary>
		/// These cached copies of the series dimension's settings, down to
		/// _decibelsManualReferenceLevel, survive while the curve is inactive and are pushed back
		/// on activation.
		/// </summary>
		private Unit _unit;
		private Rectifier _rectifier;
		private AngleConvention _angleConvention;
		private int _decimalPlaces;
		private bool _useDecibelsAutoReferenceLevel;
		private float _decibelsManualReferenceLevel;
		/// <summary>
		/// Curve values indexed like the series points. The list is filled in baseline modes Off
		/// and Overlaid and left empty in Deviation.
		/// </summary>
		private readonly List<float> _values = new List<float>();
		/// <summary>
		/// Baseline values, filled only in Overlaid mode.
		/// </summary>
		private readonly List<float> _baselineValues = new List<float>();
		/// <summary>
		/// Baseline deviation values, filled only in Deviation mode. In that mode ComputeRange,
		/// GetIndex and GetValuesDependingOnBaselineMode read this list alone.
		/// </summary>
		private readonly List<float> _baselineDeviationValues = new List<float>();
		private CurveFormat _curveFormat;
		#endregion

		#region Construtors

		/// <summary>
		/// Initializes a new instance of the <see cref="CurveValueDimension"/> class.
		/// </summary>
		/// <param name="seriesDimension">
		/// The series dimension.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// The series dimension is null.
		/// </exception>
		public CurveValueDimension(ISeriesDimensionFloat seriesDimension)
		{
			// A null dimension throws before any other field is set.
			this.SeriesDimensionFloat = seriesDimension ?? throw new ArgumentNullException(nameof(seriesDimension));

			// Settings are seeded from the dimension, so a later activation pushes back the same
			// values rather than defaults.
			this.PhysicalQuantity = seriesDimension.PhysicalQuantity;
			this._unit = seriesDimension.Unit;
			this._rectifier = seriesDimension.Rectifier;
			this._angleConvention = seriesDimension.AngleConvention;
			this._decimalPlaces = seriesDimension.DecimalPlaces;
			this._useDecibelsAutoReferenceLevel = seriesDimension.UseDecibelsAutoReferenceLevel;
			this._decibelsManualReferenceLevel = seriesDimension.DecibelsManualReferenceLevel;

			// The value mode is not taken from the dimension; each instance starts in engineering
			// units.
			this._valueMode = ValueMode.EngineeringUnits;

			// Range starts as NaN to NaN, the same state ComputeRange sets when no finite value
			// exists. The instance is never replaced, only changed through SetRange, Min and Max.
			this.Range = new FloatRange(float.NaN, float.NaN);

			// These subscriptions are removed again in Dispose.
			this.RegisterSeriesDimensionEvents();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the value corresponding to the specified index.
		/// </summary>
		/// <param name="index">
		/// The index at which to retrieve the value.
		/// </param>
		/// <param name="value">
		/// The corresponding value, if the method succeeds; otherwise a default value.
		/// </param>
		/// <returns>
		/// <b>True</b> if the value can be retrieved for the specified index, otherwise <b>False</b>.
		/// </returns>
		public bool GetValue(double index, out float value)
		{
			// The read lock lets several readers query at once, while HandlePointsChanged and
			// InitializeValues cannot change the lists during the lookup.
			this.Lock.EnterReadLock();
			try
			{
				// The angle lookup is chosen for phase and angle dimensions, and also when the
				// series dimension's current unit is one of the system angle units. The possibly
				// fractional index is resolved by SeriesHelper against _values.
				if (this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Phase) ||
					this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Angle) ||
					SystemUnitsProvider.UnitsGroups.Angle.Units.Contains(SeriesDimensionFloat.Unit))
				{
					return SeriesHelper.GetAngleFromIndex(index, this._values, out value, this.SeriesDimensionFloat);
				}
				return SeriesHelper.GetValueFromIndex(index, this._values, out value);
			}
			finally
			{
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets the baseline value corresponding to the specified index.
		/// </summary>
		/// <param name="index">
		/// The index at which to retrieve the baseline value.
		/// </param>
		/// <param name="value">
		/// The corresponding baseline value, if the method succeeds; otherwise a default value.
		/// </param>
		/// <returns>
		/// <b>True</b> if the baseline value can be retrieved for the specified index, otherwise <b>False</b>.
		/// </returns>
		public bool GetBaselineValue(double index, out float value)
		{
			// The same read-lock discipline as GetValue applies, here over the baseline list.
			this.Lock.EnterReadLock();
			try
			{
				// Here only the dimension type selects the angle lookup; the unit is not
				// consulted.
				if (this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Phase) || this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Angle))
				{
					return SeriesHelper.GetAngleFromIndex(index, this._baselineValues, out value, this.SeriesDimensionFloat);
				}
				return SeriesHelper.GetValueFromIndex(index, this._baselineValues, out value);
			}
			finally
			{
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets the baseline deviation value corresponding to the specified index.
		/// </summary>
		/// <param name="index">
		/// The index at which to retrieve the baseline deviation value.
		/// </param>
		/// <param name="value">
		/// The corresponding baseline deviation value, if the method succeeds; otherwise a default value.
		/// </param>
		/// <returns>
		/// <b>True</b> if the baseline deviation value can be retrieved for the specified index, otherwise <b>False</b>.
		/// </returns>
		public bool GetBaselineDeviationValue(double index, out float value)
		{
			this.Lock.EnterReadLock();
			try
			{
				// The selection is the same as in GetBaselineValue, over the deviation list.
				if (this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Phase) || this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Angle))
				{
					return SeriesHelper.GetAngleFromIndex(index, this._baselineDeviationValues, out value, this.SeriesDimensionFloat);
				}
				return SeriesHelper.GetValueFromIndex(index, this._baselineDeviationValues, out value);
			}
			finally
			{
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets the values.
		/// </summary>
		/// <remarks>
		/// This function exists to reduce the number of locking operations, thus improving performance. 
		/// The returned array is a copy of the underlying one, so any modification will not result in changes in the series.
		/// </remarks>
		/// <returns>
		/// The values in an array.
		/// </returns>
		public float[] GetValues()
		{
			this.Lock.EnterReadLock();
			try
			{
				// ToArray copies under the lock, so callers can iterate the result after the lock
				// is released without racing point changes.
				return this._values.ToArray();
			}
			finally
			{
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets the baseline values.
		/// </summary>
		/// <remarks>
		/// This function exists to reduce the number of locking operations, thus improving performance. 
		/// The returned array is a copy of the underlying one, so any modification will not result in changes in the series.
		/// </remarks>
		/// <returns>
		/// The baseline values in an array.
		/// </returns>
		public float[] GetBaselineValues()
		{
			this.Lock.EnterReadLock();
			try
			{
				return this._baselineValues.ToArray();
			}
			finally
			{
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets the baseline deviation values.
		/// </summary>
		/// <remarks>
		/// This function exists to reduce the number of locking operations, thus improving performance. 
		/// The returned array is a copy of the underlying one, so any modification will not result in changes in the series.
		/// </remarks>
		/// <returns>
		/// The baseline deviation values in an array.
		/// </returns>
		public float[] GetBaselineDeviationValues()
		{
			this.Lock.EnterReadLock();
			try
			{
				return this._baselineDeviationValues.ToArray();
			}
			finally
			{
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets the index corresponding to a specific value.
		/// </summary>
		/// <param name="value">The value to search for in the <see cref="CurveValueDimension" />.</param>
		/// <param name="index">
		/// When this method returns, contains the first index corresponding to the specified value, if the method returns <see cref="IndexMode.Exact"/> or <see cref="IndexMode.BetweenTwoPoints"/>; 
		/// -1 if the value is less than the smalles value or -2 if the value is greater than the greatest value.
		/// This parameter is passed uninitialized.
		/// </param>
		/// <returns>
		/// A non-negative number indicating whether the index has been found
		/// </returns>
		public IndexMode GetIndex(float value, out double index)
		{
			this.Lock.EnterReadLock();
			try
			{
				// Overlaid searches only the curve values, not the baseline list, and Deviation
				// searches the deviation list. Any other mode throws, and the finally block still
				// releases the read lock.
				switch (this.Curve.BaselineMode)
				{
					case BaselineMode.Off:
					case BaselineMode.Overlaid:
						{
							return SeriesHelper.GetIndexFromArray(value, this._values, out index);
						}

					case BaselineMode.Deviation:
						{
							return SeriesHelper.GetIndexFromArray(value, this._baselineDeviationValues, out index);
						}
					default:
						{
							throw new NotSupportedException($"The baseline mode '{this.Curve.BaselineMode}' is not supported.");
						}
				}
			}
			finally
			{
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets the values corresponding to the baseline mode.
		/// </summary>
		/// <remarks>
		/// This function exists to reduce the number of locking operations, thus improving performance. 
		/// The returned array is a copy of the underlying one, so any modification will not result in changes in the series.
		/// </remarks>
		/// <returns>
		/// The float index in an array.
		/// </returns>
		public float[] GetValuesDependingOnBaselineMode()
		{
			this.Lock.EnterReadLock();
			try
			{
				// Mode selection matches GetIndex, so an index found there refers to the array
				// returned here.
				switch (this.Curve.BaselineMode)
				{
					case BaselineMode.Off:
					case BaselineMode.Overlaid:
						{
							return this._values.ToArray();
						}
					case BaselineMode.Deviation:
						{
							return this._baselineDeviationValues.ToArray();
						}
					default:
						{
							throw new NotSupportedException($"The baseline mode '{this.Curve.BaselineMode}' is not supported.");
						}
				}
			}
			finally
			{
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets the full display range for the specified and unit and rectifier.
		/// </summary>
		/// <param name="unit">
		/// The unit.
		/// </param>
		/// <param name="rectifier">
		/// The rectifier.
		/// </param>
		/// <param name="angleConvention">
		/// The angle convention.
		/// </param>
		/// <returns>
		/// A float range instance.
		/// </returns>
		public FloatRange GetFullDisplayRange(Unit unit, Rectifier rectifier, AngleConvention angleConvention)
		{
			// This delegates entirely to the series dimension. No cached setting of this instance
			// is used, so the result depends only on the arguments.
			return this.SeriesDimensionFloat.GetFullDisplayRange(unit, rectifier, angleConvention);
		}

		/// <summary>
		/// Sets the rectifier.
		/// </summary>
		/// <param name="rectifierFamily">
		/// The rectifier.
		/// </param>
		public void SetRectifier(RectifierFamily rectifierFamily)
		{
			// Without a current rectifier there is no compatible list to choose from, so the call
			// does nothing.
			if (this._rectifier == null)
			{
				return;
			}

			// Picks the first compatible rectifier in the requested family. When none matches,
			// FirstOrDefault yields null and the rectifier is cleared. It goes through the
			// property so that an active curve also receives the new value.
			this.Rectifier = this._rectifier.CompatibleRectifiers.FirstOrDefault(
				r=>r.Family.Equals(rectifierFamily));
		}

		/// <summary>
		/// Diposes this instance.
		/// </summary>
		public override void Dispose()
		{
			// Base disposal runs first. The write lock then keeps readers out while the axis link
			// and the series subscriptions are removed.
			base.Dispose();

			this.Lock.EnterWriteLock();
			try 
			{
				this.ValueAxis = null;

				if (this.SeriesDimensionFloat != null)
				{
					this.UnregisterSeriesDimensionEvents();
				}
			}
			finally 
			{
				this.Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Handles when the axis system data active state has changed.
		/// </summary>
		public override void HandleAxisSystemDataActiveStateChanged()
		{
			this.Lock.EnterWriteLock();
			try
			{
				// Cached settings are pushed only on activation, so anything changed while the
				// curve was inactive is applied now. Deactivation pushes nothing. The base handler
				// runs afterwards, still under the write lock, and sees the dimension already
				// updated.
				if (this.Curve.Active)
				{
					this.SeriesDimensionFloat.Unit = this._unit;
					this.SeriesDimensionFloat.Rectifier = this._rectifier;
					this.SeriesDimensionFloat.AngleConvention = this._angleConvention;
					this.SeriesDimensionFloat.DecimalPlaces = this._decimalPlaces;
					this.SeriesDimensionFloat.UseDecibelsAutoReferenceLevel = this._useDecibelsAutoReferenceLevel;
					this.SeriesDimensionFloat.DecibelsManualReferenceLevel = this._decibelsManualReferenceLevel;
					this.SeriesDimensionFloat.UseDecibelValues = this._valueMode == ValueMode.Decibels || this._valueMode == ValueMode.DecibelsFsd;
				}

				base.HandleAxisSystemDataActiveStateChanged();
			}
			finally
			{
				this.Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Handles when the axis system data has been modified.
		/// </summary>
		protected override void HandleAxisSystemDataSeriesModified()
		{
			// Series modifications are only forwarded to this instance's SeriesModified listeners;
			// the value lists are not touched here.
			this.NotifySeriesModified();
		}

		/// <summary>
		/// Handles when the series points has changed.
		/// </summary>
		/// <param name="itemsChanges">The changes.</param>
		protected override void HandlePointsChanged(IEnumerable<KeyValuePair<OperationType, int>> itemsChanges)
		{
			// The upgradeable read lock is held across the whole update, so no other writer can
			// run between the list edits and the range update. The write lock is taken only for
			// the edits themselves.
			this.Lock.EnterUpgradeableReadLock();
			try
			{
				// Values touched by the changes, with NaN dropped, feed the range update below.
				var addedPoints = new List<float>();
				var removedPoints = new List<float>();
				var updatedPoints = new List<float>();

				this.Lock.EnterWriteLock();
				try
				{
					// Changes are applied in sequence order, so each index refers to the lists as
					// earlier changes left them. Operation types other than Add, Remove and Update
					// fall through the switch and are ignored.
					foreach (var item in itemsChanges)
					{
						switch (item.Key)
						{
							case OperationType.Add:
								{
									// In Overlaid mode AddPoint returns both the curve value and
									// the baseline value, so both can widen the range.
									addedPoints.AddRange(this.AddPoint(item.Value).Where(p => !float.IsNaN(p)));
									break;
								}

							case OperationType.Remove:
								{
									removedPoints.AddRange(this.RemovePoint(item.Value).Where(p => !float.IsNaN(p)));
									break;
								}

							case OperationType.Update:
								{
									updatedPoints.AddRange(this.UpdatePoints(item.Value).Where(p => !float.IsNaN(p)));
									break;
								}
						}
					}
				}
				finally
				{
					this.Lock.ExitWriteLock();
				}

				// Any non-NaN updated value, or a range without valid bounds, forces a full
				// rescan, because an updated value may have been an extreme. Pure adds and removes
				// try the cheaper incremental path.
				if (updatedPoints.Any() || !this.Range.IsValid)
				{

					this.ComputeRange();
				}
				else
				{
					this.UpdateRangeForAddedAndRemovedPoints(addedPoints, removedPoints);
				}
			}
			finally
			{
				this.Lock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// Initializes the values.
		/// </summary>
		protected override void InitializeValues()
		{
			// Nothing happens while the axis system data is inactive; the lists keep their
			// previous content until a later call.
			if (this.AxisSystemData.Active)
			{
				this.Lock.EnterUpgradeableReadLock();
				try
				{
					this.Lock.EnterWriteLock();
					try
					{

						// All three lists are cleared first, so a switch of baseline mode never
						// leaves stale values in a list the new mode does not fill.
						this._values.Clear();
						this._baselineValues.Clear();
						this._baselineDeviationValues.Clear();

						switch (this.Curve.BaselineMode)
						{
							case BaselineMode.Off:
								{
									this._values.AddRange(this.GetCurveValues());
									break;
								}

							case BaselineMode.Overlaid:
								{
									this._values.AddRange(this.GetCurveValues());
									this._baselineValues.AddRange(this.GetCurveBaselineValues());

									break;
								}
							// Deviation mode fills only the deviation list, and _values stays
							// empty.
							case BaselineMode.Deviation:
								{
									this._baselineDeviationValues.AddRange(this.GetCurveBaselineDeviationValues());
									break;
								}
							default:
								{
									throw new NotSupportedException($"The baseline mode '{this.Curve.BaselineMode}' is not supported.");
								}
						}

					}
					finally
					{
						this.Lock.ExitWriteLock();
					}

					// The range is rebuilt after the write lock is released but while the
					// upgradeable lock is still held. ComputeRange's read lock can then be taken,
					// and no writer can slip in between.
					this.ComputeRange();
				}
				finally
				{
					this.Lock.ExitUpgradeableReadLock();
				}
			}
		}

		/// <summary>
		/// Clears the values.
		/// </summary>
		protected override void ClearValues()
		{
			if 	(this.AxisSystemData.Active)
			{
				this.Lock.EnterUpgradeableReadLock();
				try
				{
					this.Lock.EnterWriteLock();
					try
					{

						this._values.Clear();
						this._baselineValues.Clear();
						this._baselineDeviationValues.Clear();
					}
					finally
					{
						this.Lock.ExitWriteLock();
					}

					// Computing the range over the emptied lists sets it to NaN to NaN.
					this.ComputeRange();
				}
				finally
				{
					this.Lock.ExitUpgradeableReadLock();
				}
			}
		}

		/// <summary>
		/// Inserts the value of a newly added series point at its index and returns the inserted
		/// values for the range update. A value that cannot be fetched is stored as NaN, which
		/// keeps the lists aligned with the series indexes; the caller drops it from the range.
		/// </summary>
		private IEnumerable<float> AddPoint(int index)
		{
			switch (this.Curve.BaselineMode)
			{
				case BaselineMode.Off:
					{
						var newPointY = this.GetCurveValue(index, out var value) ? value : float.NaN;
						this._values.Insert(index, newPointY);

						return new[] { newPointY };
					}

				case BaselineMode.Overlaid:
					{
						var newPointY = this.GetCurveValue(index, out var value) ? value : float.NaN;
						this._values.Insert(index, newPointY);

						// newPointX keeps the curve value while newPointY is reused for the
						// baseline value; both are returned.
						var newPointX = newPointY;

						newPointY = this.GetCurveBaselineValue(index, out value) ? value : float.NaN;
						// The baseline value is stored only when the index lies within the list or
						// just past its end. For example, index 5 into a list of 5 appends. For a
						// larger index the value is still returned but not stored.
						if (index <= this._baselineValues.Count)
						{
							this._baselineValues.Insert(index, newPointY);
						}

						return new[] { newPointX, newPointY };
					}

					case BaselineMode.Deviation:
					{
						var newPointY = this.GetCurveBaselineDeviationValue(index, out var value) ? value : float.NaN;
						// The deviation list uses the same insert bound as the baseline list
						// above.
						if (index <= this._baselineDeviationValues.Count)
						{
							this._baselineDeviationValues.Insert(index, newPointY);
						}

						return new[] { newPointY };
					}

					default:
					{
						throw new NotSupportedException($"The baseline mode '{this.Curve.BaselineMode}' is not supported.");
					}
			}
		}

		/// <summary>
		/// Removes the point at the index from each list the current mode uses and returns the
		/// removed values, so the range update can tell whether an extreme was lost.
		/// </summary>
		private IEnumerable<float> RemovePoint(int index)
		{
			switch (this.Curve.BaselineMode)
			{
				case BaselineMode.Off:
					{
						return new[] { this.RemoveValuePoint(index) };
					}

				case BaselineMode.Overlaid:
					{
						return new[] { this.RemoveValuePoint(index), this.RemoveBaselineValuePoint(index) };
					}

				case BaselineMode.Deviation:
					{
						return new[] { this.RemoveBaselineDeviationValuePoint(index) };
					}

				default:
					{
						throw new NotSupportedException($"The baseline mode '{this.Curve.BaselineMode}' is not supported.");
					}
			}
		}

		/// <summary>
		/// Fetches the value at the index again for each list of the current mode. Any non-NaN
		/// result makes HandlePointsChanged rescan the whole range.
		/// </summary>
		private IEnumerable<float> UpdatePoints(int index)
		{
			switch (this.Curve.BaselineMode)
			{
				case BaselineMode.Off:
					{
						return new [] { this.UpdateValuePoint(index) };
					}

				case BaselineMode.Overlaid:
					{
						return new[] { this.UpdateValuePoint(index), this.UpdateBaselineValuePoint(index) };
					}

				case BaselineMode.Deviation:
					{
						return new[] { this.UpdateBaselineDeviationValuePoint(index) };
					}

				default:
					{
						throw new NotSupportedException($"The baseline mode '{this.Curve.BaselineMode}' is not supported.");
					}
			}
		}

		/// <summary>
		/// Fetches one curve value for a possibly fractional index. Slow-roll compensation applies
		/// only when the curve requests it, the adapter supports it, and this dimension is
		/// amplitude or phase. Otherwise the plain series value in the current value mode is used.
		/// On failure the result is NaN and false.
		/// </summary>
		private bool GetCurveValue(double index, out float value)
		{
			if (this.Curve.ApplySlowRollCompensation && this.Curve.SeriesAdapter.IsSlowRollSupported)
			{
				if (this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Amplitude) ||
					this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Phase))
				{
					// The compensated pair is built from both the amplitude and the phase of the
					// series. This dimension keeps whichever component matches its type.
					if (!this.GetSlowRollCompensatedValues(index, out float amplitudeCompensatedValue, out float phaseCompensatedValue))
					{
						value = float.NaN;
						return false;
					}

					// The compensated value is converted to FSD in FSD mode, as in GetCurveValues.
					value = this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Amplitude)
								? amplitudeCompensatedValue
								: phaseCompensatedValue;

					if (this._valueMode == ValueMode.Fsd)
					{
						value = SeriesHelper.ComputeFsdValue(value, this.SeriesDimensionFloat.FullDisplayRange.Min, this.SeriesDimensionFloat.FullDisplayRange.Max);
					}
				}
				else
				{
					if (!this.GetValueFromSeries(index, out value))
					{
						value = float.NaN;
						return false;
					}
				}
			}
			else
			{
				if (!this.GetValueFromSeries(index, out value))
				{
					value = float.NaN;
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Baseline counterpart of GetCurveValue. It uses the same compensation conditions and FSD
		/// conversion but reads the series' baseline values.
		/// </summary>
		private bool GetCurveBaselineValue(double index, out float value)
		{
			if (this.Curve.ApplySlowRollCompensation && this.Curve.SeriesAdapter.IsSlowRollSupported)
			{
				if (this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Amplitude) ||
					this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Phase))
				{
					if (!this.GetSlowRollCompensatedBaselineValues(index, out float amplitudeCompensatedValue, out float phaseCompensatedValue))
					{
						value = float.NaN;
						return false;
					}

					value = this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Amplitude)
								? amplitudeCompensatedValue
								: phaseCompensatedValue;

					if (this._valueMode == ValueMode.Fsd)
					{
						value = SeriesHelper.ComputeFsdValue(value, this.SeriesDimensionFloat.FullDisplayRange.Min, this.SeriesDimensionFloat.FullDisplayRange.Max);
					}
				}
				else
				{
					if (!this.GetBaselineValueFromSeries(index, out value))
					{
						value = float.NaN;
						return false;
					}
				}
			}
			else
			{
				if (!this.GetBaselineValueFromSeries(index, out value))
				{
					value = float.NaN;
					return false;
				}
			}

			return true;
		}

		private bool GetCurveBaselineDeviationValue(double index, out float value)
		{
			// Deviation values require a series that implements IBaselineSeries; otherwise the
			// result is NaN and false.
			if (!(this.SeriesDimensionFloat.Series is IBaselineSeries series))
			{
				value = float.NaN;
				return false;
			}
			
			switch (this._valueMode)
			{
				case ValueMode.EngineeringUnits:
					{
						// The deviation is computed against the series dimension for the plot
						// model's base dimension type, looked up on the same series.
						if (!series.GetBaselineDeviationValue(index, this.SeriesDimensionFloat, series[this.Curve.AxisSystem.PlotModel.BaseDimensionType], out value))
						{
							return false;
						}

						break;
					}

				case ValueMode.Fsd:
					{
						if (!series.GetBaselineDeviationFsdValue(index, this.SeriesDimensionFloat, series[this.Curve.AxisSystem.PlotModel.BaseDimensionType], out value))
						{
							return false;
						}

						break;
					}

				// Decibel modes are not handled per point and throw here.
				default:
					{
						throw new InvalidOperationException($"Value Mode '{this._valueMode}' is not supported.");
					}
			}

			return true;
		}

		private IEnumerable<float> GetCurveValues()
		{
			// Without compensation the whole list comes from the adapter in one call; otherwise
			// each point is compensated separately.
			if (!this.Curve.ApplySlowRollCompensation || 
				!this.Curve.SeriesAdapter.IsSlowRollSupported || 
				(!this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Amplitude) &&
				!this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Phase)))
			{
				return this.GetValuesFromSeries();
			}

			// One slot is allocated per adapter point, so the indexes line up with the series.
			var pointCount = this.Curve.SeriesAdapter.PointCount;
			var curveValues = new float[pointCount];
			for (int index = 0; index < pointCount; index++)
			{
				// When compensation fails for a point, the uncompensated series value is used
				// instead. Its success flag is ignored, so the slot holds whatever
				// GetValueFromSeries wrote.
				if (this.GetSlowRollCompensatedValues(index, out float amplitudeCompensatedValue, out float phaseCompensatedValue))
				{
					var value = this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Amplitude)
									? amplitudeCompensatedValue
									: phaseCompensatedValue;

					// Only engineering units and FSD are handled on this compensated path; a
					// decibel mode throws as soon as one point compensates.
					switch (this._valueMode)
					{
						case ValueMode.EngineeringUnits:
							{
								curveValues[index] = value;
								break;
							}

						case ValueMode.Fsd:
							{
								curveValues[index] = SeriesHelper.ComputeFsdValue(value, this.SeriesDimensionFloat.FullDisplayRange.Min, this.SeriesDimensionFloat.FullDisplayRange.Max);
								break;
							}

						default:
							{
								throw new InvalidOperationException($"Value Mode '{this._valueMode}' is not supported.");
							}
					}
				}
				else
				{
					this.GetValueFromSeries(index, out curveValues[index]);
				}
			}

			return curveValues;
		}

		private IEnumerable<float> GetCurveBaselineValues()
		{
			// This has the same structure as GetCurveValues but uses baseline values. Without
			// compensation, GetBaselineValuesFromSeries covers all four value modes.
			if (!this.Curve.ApplySlowRollCompensation ||
				!this.Curve.SeriesAdapter.IsSlowRollSupported ||
				(!this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Amplitude) &&
				!this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Phase)))
			{
				return this.GetBaselineValuesFromSeries(this.SeriesDimensionFloat);
			}
			else
			{

				var pointCount = this.Curve.SeriesAdapter.PointCount;
				var baselineValues = new float[pointCount];
				for (int index = 0; index < pointCount; index++)
				{
					if (this.GetSlowRollCompensatedBaselineValues(index, out float amplitudeCompensatedValue, out float phaseCompensatedValue))
					{

						var value = this.SeriesDimensionFloat.DimensionType.Equals(SeriesDimensionType.Amplitude)
										? amplitudeCompensatedValue
										: phaseCompensatedValue;

						switch (this._valueMode)
						{
							case ValueMode.EngineeringUnits:
								{
									baselineValues[index] = value;
									break;
								}

							case ValueMode.Fsd:
								{
									baselineValues[index] = SeriesHelper.ComputeFsdValue(value, this.SeriesDimensionFloat.FullDisplayRange.Min, this.SeriesDimensionFloat.FullDisplayRange.Max);
									break;
								}

							default:
								{
									throw new InvalidOperationException($"Value Mode '{this._valueMode}' is not supported.");
								}
						}
					}
					else
					{
						this.GetBaselineValueFromSeries(index, out baselineValues[index]);
					}
				}

				return baselineValues;
			}
		}

		private IEnumerable<float> GetCurveBaselineDeviationValues()
		{
			// Engineering units and FSD come from the adapter, relative to the plot model's base
			// dimension type. The decibel modes require a series implementing
			// IDecibelBaselineSeries. Without one they return an empty sequence, which leaves the
			// deviation list empty and the range NaN.
			switch (this._valueMode)
			{
				case ValueMode.EngineeringUnits:
					{
						return this.Curve.SeriesAdapter.GetBaselineDeviationValues(this.SeriesDimensionFloat, this.Curve.AxisSystem.PlotModel.BaseDimensionType);
					}
				case ValueMode.Fsd:
					{
						return this.Curve.SeriesAdapter.GetBaselineDeviationFsdValues(this.SeriesDimensionFloat, this.Curve.AxisSystem.PlotModel.BaseDimensionType);
					}
				case ValueMode.Decibels:
					{
						if (this.SeriesDimensionFloat.Series is IDecibelBaselineSeries series)
						{
							return series.GetDecibelBaselineDeviationValues(this.SeriesDimensionFloat, series[this.Curve.AxisSystem.PlotModel.BaseDimensionType]);
						}

						return new float[] { };
					}

				case ValueMode.DecibelsFsd:
					{
						if (this.SeriesDimensionFloat.Series is IDecibelBaselineSeries series)
						{
							return series.GetDecibelBaselineDeviationFsdValues(this.SeriesDimensionFloat, series[this.Curve.AxisSystem.PlotModel.BaseDimensionType]);
						}

						return new float[] { };
					}

				default:
					{
						throw new InvalidOperationException($"Value Mode '{this._valueMode}' is not supported.");
					}
			}
		}

		private bool GetValueFromSeries(double index, out float value)
		{
			// Maps each value mode to the matching adapter call. The returned flag tells whether
			// the index yielded a value.
			switch (this._valueMode)
			{
				case ValueMode.EngineeringUnits:
					{
						return this.Curve.SeriesAdapter.GetValue(index, this.SeriesDimensionFloat, out value);
					}
				case ValueMode.Fsd:
					{
						return this.Curve.SeriesAdapter.GetFsdValue(index, this.SeriesDimensionFloat, out value);
					}
				case ValueMode.Decibels:
					{
						return this.Curve.SeriesAdapter.GetDecibelValue(index, this.SeriesDimensionFloat, out value);
					}

				case ValueMode.DecibelsFsd:
					{
						return this.Curve.SeriesAdapter.GetDecibelFsdValue(index, this.SeriesDimensionFloat, out value);
					}

				default:
					{
						throw new InvalidOperationException($"Value Mode '{this._valueMode}' is not supported.");
					}
			}
		}

		private bool GetBaselineValueFromSeries(double index, out float value)
		{
			// Requires the dimension's series to implement IBaselineSeries. Only engineering units
			// and FSD are supported per point, and the other modes throw.
			if (!(this.SeriesDimensionFloat.Series is IBaselineSeries series))
			{
				value = float.NaN;
				return false;
			}

			switch (this._valueMode)
			{
				case ValueMode.EngineeringUnits:
					{
						return series.GetBaselineValue(index, this.SeriesDimensionFloat, out value);
					}
				case ValueMode.Fsd:
					{
						return series.GetBaselineFsdValue(index, this.SeriesDimensionFloat, out value);
					}

				default:
					{
						throw new InvalidOperationException($"Value Mode '{this._valueMode}' is not supported.");
					}
			}
		}

		private IEnumerable<float> GetValuesFromSeries()
		{
			// Bulk version of GetValueFromSeries: one adapter call returns every point in the
			// current value mode.
			switch (this._valueMode)
			{
				case ValueMode.EngineeringUnits:
					{
						return this.Curve.SeriesAdapter.GetValues<float>(this.SeriesDimensionFloat);
					}
				case ValueMode.Fsd:
					{
						return this.Curve.SeriesAdapter.GetFsdValues(this.SeriesDimensionFloat);
					}
				case ValueMode.Decibels:
					{
						return this.Curve.SeriesAdapter.GetDecibelValues<float>(this.SeriesDimensionFloat);
					}

				case ValueMode.DecibelsFsd:
					{
						return this.Curve.SeriesAdapter.GetDecibelFsdValues(this.SeriesDimensionFloat);
					}

				default:
					{
						throw new InvalidOperationException($"Value Mode '{this._valueMode}' is not supported.");
					}
			}
		}

		private IEnumerable<float> GetBaselineValuesFromSeries(ISeriesDimensionFloat dimension)
		{
			// The dimension parameter is what gets read. The decibel modes still test
			// SeriesDimensionFloat.Series for IDecibelBaselineSeries and return an empty sequence
			// without it.
			switch (this._valueMode)
			{
				case ValueMode.EngineeringUnits:
					{
						return this.Curve.SeriesAdapter.GetBaselineValues(dimension);
					}
				case ValueMode.Fsd:
					{
						return this.Curve.SeriesAdapter.GetBaselineFsdValues(dimension);
					}

				case ValueMode.Decibels:
					{
						if (this.SeriesDimensionFloat.Series is IDecibelBaselineSeries series)
						{
							return series.GetDecibelBaselineValues(dimension);
						}

						return new float[] { };
					}

				case ValueMode.DecibelsFsd:
					{
						if (this.SeriesDimensionFloat.Series is IDecibelBaselineSeries series)
						{
							return series.GetDecibelBaselineFsdValues(dimension);
						}

						return new float[] { };
					}

				default:
					{
						throw new InvalidOperationException($"Value Mode '{this._valueMode}' is not supported.");
					}
			}
		}

		private bool GetSlowRollCompensatedValues(double index, out float amplitudeCompensatedValue, out float phaseCompensatedValue)
		{
			// A fractional index is resolved from its two neighbouring whole points. For example,
			// index 2.25 uses points 2 and 3, and amplitude and phase are each interpolated with
			// LantariaMath.Interpolate at 2.25. If either neighbour fails, for instance past the
			// last point, the whole lookup fails.
			if (index.HasDecimals())
			{
				var previousIndex = (int)index;
				var nextIndex = previousIndex + 1;

				if (!this.GetSlowRollCompensatedValues(previousIndex, out float previousAmplitudeCompensatedValue, out float previousPhaseCompensatedValue) ||
				    !this.GetSlowRollCompensatedValues(nextIndex, out float nextAmplitudeCompensatedValue, out float nextPhaseCompensatedValue))
				{
					amplitudeCompensatedValue = float.NaN;
					phaseCompensatedValue = float.NaN;
					return false;
				}

				amplitudeCompensatedValue = (float)LantariaMath.Interpolate(index, previousIndex, nextIndex, previousAmplitudeCompensatedValue, nextAmplitudeCompensatedValue);
				phaseCompensatedValue = (float)LantariaMath.Interpolate(index, previousIndex, nextIndex, previousPhaseCompensatedValue, nextPhaseCompensatedValue);
				return true;
			}
			else
			{
				// A whole index is cast and handled by the int overload.
				return this.GetSlowRollCompensatedValues((int)index, out amplitudeCompensatedValue, out phaseCompensatedValue);
			}
		}

		private bool GetSlowRollCompensatedValues(int index, out float amplitudeCompensatedValue, out float phaseCompensatedValue)
		{
			// Requires the curve's series to be a slow-roll series that exposes float amplitude
			// and phase dimensions. Both components are read even when this dimension is only one
			// of them, because compensation works on the pair.
			if (!(this.Curve.Series is ISlowRollSeries slowRollSeries && 
				slowRollSeries[SeriesDimensionType.Amplitude] is ISeriesDimensionFloat amplitudeDimension && 
				slowRollSeries[SeriesDimensionType.Phase] is ISeriesDimensionFloat phaseDimension))
			{
				amplitudeCompensatedValue = float.NaN;
				phaseCompensatedValue = float.NaN;
				return false;
			}

			if (!slowRollSeries.GetValue(index, amplitudeDimension, out float amplitudeValue) ||
				!slowRollSeries.GetValue(index, phaseDimension, out float phaseValue))
			{
				amplitudeCompensatedValue = float.NaN;
				phaseCompensatedValue = float.NaN;
				return false;
			}

			// When no slow-roll vector is available, the raw amplitude and phase are returned and
			// the call still succeeds.
			if (this.Curve.SeriesAdapter.GetSlowRollVector(out float slowRollAmplitude, out float slowRollPhase))
			{
				// SeriesHelper performs the compensation using the phase dimension's unit and
				// rectifier.
				SeriesHelper.GetSlowRollCompensatedValue(
					amplitudeValue, phaseValue,
					slowRollAmplitude, slowRollPhase,
					phaseDimension.Unit, phaseDimension.Rectifier,
					out amplitudeCompensatedValue,
					out phaseCompensatedValue);
				return true;
			}

			amplitudeCompensatedValue = amplitudeValue;
			phaseCompensatedValue = phaseValue;
			return true;
		}

		/// <summary>
		/// Baseline counterpart of the double overload above, with the same interpolation between
		/// neighbours.
		/// </summary>
		private bool GetSlowRollCompensatedBaselineValues(double index, out float amplitudeCompensatedValue, out float phaseCompensatedValue)
		{
			if (index.HasDecimals())
			{
				var previousIndex = (int)index;
				var nextIndex = previousIndex + 1;

				if (!this.GetSlowRollCompensatedBaselineValues(previousIndex, out float previousAmplitudeCompensatedValue, out float previousPhaseCompensatedValue) ||
					!this.GetSlowRollCompensatedBaselineValues(nextIndex, out float nextAmplitudeCompensatedValue, out float nextPhaseCompensatedValue))
				{
					amplitudeCompensatedValue = float.NaN;
					phaseCompensatedValue = float.NaN;
					return false;
				}

				amplitudeCompensatedValue = (float)LantariaMath.Interpolate(index, previousIndex, nextIndex, previousAmplitudeCompensatedValue, nextAmplitudeCompensatedValue);
				phaseCompensatedValue = (float)LantariaMath.Interpolate(index, previousIndex, nextIndex, previousPhaseCompensatedValue, nextPhaseCompensatedValue);
				return true;
			}
			else
			{
				return this.GetSlowRollCompensatedBaselineValues((int)index, out amplitudeCompensatedValue, out phaseCompensatedValue);
			}
		}

		private bool GetSlowRollCompensatedBaselineValues(int index, out float amplitudeCompensatedValue, out float phaseCompensatedValue)
		{
			// Reads baseline amplitude and phase from an IBaselineSeries. The slow-roll vector
			// still comes from the curve's adapter, so baseline and curve are compensated by the
			// same vector.
			if (!(this.Curve.Series is IBaselineSeries baselineSeries &&
				  baselineSeries[SeriesDimensionType.Amplitude] is ISeriesDimensionFloat amplitudeDimension &&
				  baselineSeries[SeriesDimensionType.Phase] is ISeriesDimensionFloat phaseDimension))
			{
				amplitudeCompensatedValue = float.NaN;
				phaseCompensatedValue = float.NaN;
				return false;
			}

			if (!baselineSeries.GetBaselineValue(index, amplitudeDimension, out float amplitudeValue) ||
				!baselineSeries.GetBaselineValue(index, phaseDimension, out float phaseValue))
			{
				amplitudeCompensatedValue = float.NaN;
				phaseCompensatedValue = float.NaN;
				return false;
			}

			if (this.Curve.SeriesAdapter.GetSlowRollVector(out float slowRollAmplitude, out float slowRollPhase))
			{
				SeriesHelper.GetSlowRollCompensatedValue(
					amplitudeValue, phaseValue,
					slowRollAmplitude, slowRollPhase,
					phaseDimension.Unit, phaseDimension.Rectifier,
					out amplitudeCompensatedValue,
					out phaseCompensatedValue);
				return true;
			}

			amplitudeCompensatedValue = amplitudeValue;
			phaseCompensatedValue = phaseValue;
			return true;
		}

		private void ComputeRange()
		{
			// Only a read lock is taken because the lists are only read, while Range is changed in
			// place. Callers that edit the lists hold the upgradeable lock, which keeps other
			// writers out.
			this.Lock.EnterReadLock();
			try
			{
				IEnumerable<float> values;
				// Only the lists of the current baseline mode count, and NaN and infinities are
				// skipped. For example, Overlaid with values {1, NaN, 4} and baseline {-2, +inf}
				// gives Range -2 to 4.
				switch (this.Curve.BaselineMode)
				{
					case BaselineMode.Off:
						{
							values = this._values.Where(v => !float.IsInfinity(v) && !float.IsNaN(v));
							break;
						}

					case BaselineMode.Overlaid:
						{
							values = this._values
								.Concat(this._baselineValues)
								.Where(v => !float.IsInfinity(v) && !float.IsNaN(v));
							break;
						}
					case BaselineMode.Deviation:
						{
							values = this._baselineDeviationValues.Where(v => !float.IsInfinity(v) && !float.IsNaN(v));

							break;
						}

					default:
						{
							throw new NotSupportedException($"The baseline mode '{this.Curve.BaselineMode}' is not supported.");
						}
				}


				// values is a deferred query, enumerated by Any, Min and Max while the read lock
				// is still held. With no finite value, including empty lists, the range becomes
				// NaN to NaN.
				if (values.Any())
				{
					this.Range.SetRange(values.Min(), values.Max());
				}
				else
				{
					this.Range.SetRange(float.NaN, float.NaN);
				}
			}
			finally
			{
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Adjusts Range for pure adds and removes without scanning the lists. It falls back to
		/// ComputeRange when a removed extreme may not be replaced.
		/// </summary>
		private void UpdateRangeForAddedAndRemovedPoints(IEnumerable<float> addedPoints, IEnumerable<float> removedPoints)
		{
			// Empty sets use float.MaxValue for minima and float.MinValue for maxima, so they
			// never satisfy the comparisons below.
			var removedPointsMin = removedPoints.Any() ? removedPoints.Min() : float.MaxValue;
			var removedPointsMax = removedPoints.Any() ? removedPoints.Max() : float.MinValue;
			var addedPointsMin = addedPoints.Any() ? addedPoints.Min() : float.MaxValue;
			var addedPointsMax = addedPoints.Any() ? addedPoints.Max() : float.MinValue;

			// A rescan is needed when a removed value reached the current minimum and no added
			// value reaches it, or likewise at the maximum. For example, Range 0 to 10 with
			// removed {10} and added {5}: 10 >= 10 and 5 < 10, so the code rescans, since 10 may
			// have been the only maximum.
			if ((removedPointsMin <= this.Range.Min && addedPointsMin > this.Range.Min) ||
						   (removedPointsMax >= this.Range.Max && addedPointsMax < this.Range.Max))
			{
				this.ComputeRange();
				return;
			}

			// Otherwise the range only widens. Range 0 to 10 with added {12} and nothing removed
			// becomes 0 to 12, while removing 3 from inside leaves it unchanged.
			if (addedPointsMax > this.Range.Max)
			{
				this.Range.Max = addedPointsMax;
			}

			if (addedPointsMin < this.Range.Min)
			{
				this.Range.Min = addedPointsMin;
			}
		}

		private float UpdateValuePoint(int index)
		{
			// An index outside the list throws IndexOutOfRangeException. The caller's finally
			// blocks still release the write and upgradeable locks.
			if (index < 0 || index > this._values.Count - 1)
			{
				throw new IndexOutOfRangeException();
			}

			// A value that cannot be fetched is stored as NaN, which keeps the slot so the indexes
			// stay aligned. The stored value is returned for the range update.
			if (this.GetCurveValue(index, out var value))
			{
				this._values[index] = value;
			}
			else
			{
				this._values[index] = float.NaN;
			}

			return this._values[index];
		}

		private float RemoveValuePoint(int index)
		{
			if ((index < 0) || (index > this._values.Count - 1))
			{
				throw new IndexOutOfRangeException();
			}

			var removedPoint = this._values[index];
			this._values.RemoveAt(index);

			return removedPoint;
		}

		private float UpdateBaselineValuePoint(int index)
		{
			// An empty baseline list makes the update a no-op that returns NaN, which
			// HandlePointsChanged drops. Only a non-empty list has its index checked.
			if (this._baselineValues.Count < 1)
			{
				return float.NaN;
			}

			if (index < 0 || index > this._baselineValues.Count - 1)
			{
				throw new IndexOutOfRangeException();
			}

			if (this.GetCurveBaselineValue(index, out var value))
			{
				this._baselineValues[index] = value;
			}
			else
			{
				this._baselineValues[index] = float.NaN;
			}

			return this._baselineValues[index];
		}

		private float RemoveBaselineValuePoint(int index)
		{
			// Same empty-list rule as the baseline update: nothing is removed and NaN is returned.
			if (this._baselineValues.Count < 1)
			{
				return float.NaN;
			}

			if (index < 0 || index > this._baselineValues.Count - 1)
			{
				throw new IndexOutOfRangeException();
			}

			var removedPoint = this._baselineValues[index];
			this._baselineValues.RemoveAt(index);

			return removedPoint;
		}

		private float UpdateBaselineDeviationValuePoint(int index)
		{
			// The deviation list follows the same empty-list and index rules as the baseline list.
			if (this._baselineDeviationValues.Count < 1)
			{
				return float.NaN;
			}

			if (index < 0 || index > this._baselineDeviationValues.Count - 1)
			{
				throw new IndexOutOfRangeException();
			}

			if (this.GetCurveBaselineDeviationValue(index, out var value))
			{
				this._baselineDeviationValues[index] = value;
			}
			else
			{
				this._baselineDeviationValues[index] = float.NaN;
			}

			return this._baselineDeviationValues[index];
		}

		private float RemoveBaselineDeviationValuePoint(int index)
		{
			// Removal from the deviation list uses the same empty-list and index rules.
			if (_baselineDeviationValues.Count < 1)
			{
				return float.NaN;
			}

			if (index < 0 || index > this._baselineDeviationValues.Count - 1)
			{
				throw new IndexOutOfRangeException();
			}

			var removedPoint = this._baselineDeviationValues[index];
			this._baselineDeviationValues.RemoveAt(index);

			return removedPoint;
		}

		#region Event handling

		/// <summary>
		/// Subscribes to six setting changes of the series dimension. Every handler except the
		/// decimal-places one copies the new setting into its cached field.
		/// </summary>
		private void RegisterSeriesDimensionEvents()
		{
			this.SeriesDimensionFloat.UnitChanged += this.OnSeriesDimensionUnitChanged;
			this.SeriesDimensionFloat.RectifierChanged += this.OnSeriesDimensionRectifierChanged;
			this.SeriesDimensionFloat.AngleConventionChanged += this.OnSeriesDimensionAngleConventionChanged;
			this.SeriesDimensionFloat.DecimalPlacesChanged += this.OnSeriesDimensionDecimalPlacesChanged;
			this.SeriesDimensionFloat.DecibelsManualReferenceLevelChanged += this.OnSeriesDimensionDecibelsManualReferenceLevelChanged;
			this.SeriesDimensionFloat.UseDecibelsAutoReferenceLevelChanged += this.OnSeriesDimensionUseDecibelsAutoReferenceLevelChanged;
		}

		private void UnregisterSeriesDimensionEvents()
		{
			// These must be the same six handlers RegisterSeriesDimensionEvents added; otherwise
			// the series dimension's delegates keep this instance reachable.
			this.SeriesDimensionFloat.UnitChanged -= this.OnSeriesDimensionUnitChanged;
			this.SeriesDimensionFloat.RectifierChanged -= this.OnSeriesDimensionRectifierChanged;
			this.SeriesDimensionFloat.AngleConventionChanged -= this.OnSeriesDimensionAngleConventionChanged;
			this.SeriesDimensionFloat.DecimalPlacesChanged -= this.OnSeriesDimensionDecimalPlacesChanged;
			this.SeriesDimensionFloat.DecibelsManualReferenceLevelChanged -= this.OnSeriesDimensionDecibelsManualReferenceLevelChanged;
			this.SeriesDimensionFloat.UseDecibelsAutoReferenceLevelChanged -= this.OnSeriesDimensionUseDecibelsAutoReferenceLevelChanged;
		}

		#endregion

		#region Event notification

		/// <summary>
		/// Each Notify method raises its event with this instance as sender and EventArgs.Empty.
		/// The null-conditional call does nothing when there are no subscribers.
		/// </summary>
		private void NotifyUnitChanged()
		{
			this.UnitChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyRectifierChanged()
		{
			this.RectifierChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyAngleConventionChanged()
		{
			this.AngleConventionChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyValueModeChanged()
		{
			this.ValueModeChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifySeriesModified()
		{
			this.SeriesModified?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyDecimalPlacesChanged()
		{
			this.DecimalPlacesChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyDecibelsManualReferenceLevelChanged()
		{
			this.DecibelsManualReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyUseDecibelsAutoReferenceLevelChanged()
		{
			this.UseDecibelsAutoReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyCurveFormatChanged()
		{
			this.CurveFormatChanged?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		#region Event processing

		/// <summary>
		/// Copies the new unit, rebuilds the values for an active curve, then raises UnitChanged
		/// outside the write lock but inside the upgradeable lock. InitializeValues is entered
		/// while this thread holds the write lock, so the lock must permit recursion.
		/// </summary>
		private void OnSeriesDimensionUnitChanged(object sender, EventArgs args)
		{
			this.Lock.EnterUpgradeableReadLock();
			try
			{
				this.Lock.EnterWriteLock();
				try
				{
					this._unit = this.SeriesDimensionFloat.Unit;

					// An inactive curve returns from inside the write lock. The unit is cached,
					// but the values are not rebuilt and UnitChanged is not raised; both finally
					// blocks still release the locks.
					if (!this.Curve.Active)
					{
						return;
					}

					this.InitializeValues();
				}
				finally
				{
					this.Lock.ExitWriteLock();
				}

				this.NotifyUnitChanged();
			}
			finally
			{
				this.Lock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// Follows the same pattern as the unit handler, caching the rectifier and raising
		/// RectifierChanged only for an active curve.
		/// </summary>
		private void OnSeriesDimensionRectifierChanged(object sender, EventArgs args)
		{
			this.Lock.EnterUpgradeableReadLock();
			try
			{
				this.Lock.EnterWriteLock();
				try
				{
					this._rectifier = this.SeriesDimensionFloat.Rectifier;

					if (!this.Curve.Active)
					{
						return;
					}

					this.InitializeValues();
				}
				finally
				{
					this.Lock.ExitWriteLock();
				}

				this.NotifyRectifierChanged();
			}
			finally
			{
				this.Lock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// Follows the same pattern for the angle convention, raising AngleConventionChanged only
		/// after an active curve has been rebuilt.
		/// </summary>
		private void OnSeriesDimensionAngleConventionChanged(object sender, EventArgs args)
		{
			this.Lock.EnterUpgradeableReadLock();
			try
			{
				this.Lock.EnterWriteLock();
				try
				{
					this._angleConvention = this.SeriesDimensionFloat.AngleConvention;

					if (!this.Curve.Active)
					{
						return;
					}

					this.InitializeValues();
				}
				finally
				{
					this.Lock.ExitWriteLock();
				}

				this.NotifyAngleConventionChanged();
			}
			finally
			{
				this.Lock.ExitUpgradeableReadLock();
			}
		}

		private void OnSeriesDimensionDecimalPlacesChanged(object sender, EventArgs eventArgs)
		{
			// Only forwards the notification. _decimalPlaces is not refreshed and no values are
			// rebuilt.
			this.NotifyDecimalPlacesChanged();
		}

		private void OnSeriesDimensionUseDecibelsAutoReferenceLevelChanged(object sender, EventArgs e)
		{
			// Follows the same pattern for the automatic reference flag, rebuilding and notifying
			// only for an active curve.
			this.Lock.EnterUpgradeableReadLock();
			try
			{
				this.Lock.EnterWriteLock();
				try
				{
					this._useDecibelsAutoReferenceLevel = this.SeriesDimensionFloat.UseDecibelsAutoReferenceLevel;

					if (!this.Curve.Active)
					{
						return;
					}

					this.InitializeValues();
				}
				finally
				{
					this.Lock.ExitWriteLock();
				}

				this.NotifyUseDecibelsAutoReferenceLevelChanged();
			}
			finally
			{
				this.Lock.ExitUpgradeableReadLock();
			}
		}

		private void OnSeriesDimensionDecibelsManualReferenceLevelChanged(object sender, EventArgs e)
		{
			// Follows the same pattern for the manual reference level, rebuilding and notifying
			// only for an active curve.
			this.Lock.EnterUpgradeableReadLock();
			try
			{
				this.Lock.EnterWriteLock();
				try
				{
					this._decibelsManualReferenceLevel = this.SeriesDimensionFloat.DecibelsManualReferenceLevel;

					if (!this.Curve.Active)
					{
						return;
					}

					this.InitializeValues();
				}
				finally
				{
					this.Lock.ExitWriteLock();
				}

				this.NotifyDecibelsManualReferenceLevelChanged();
			}
			finally
			{
				this.Lock.ExitUpgradeableReadLock();
			}
		}

		#endregion

		#endregion
	}
}
