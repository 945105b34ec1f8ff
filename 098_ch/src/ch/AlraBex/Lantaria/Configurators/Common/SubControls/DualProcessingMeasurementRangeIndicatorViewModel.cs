/*
 * Shows two input channels that are processed as a pair as two texts: a combined position range in
 * gap units and a sensor range that both channels share. Each side is fed by setting its
 * DcDomainParameters. HandleAfterNewValueSet then derives that side's input channel and moves the
 * PropertyChanged subscription to the new parameter object, and the channel change replaces that
 * side's ObjectWatcher. Any watcher or parameter change re-raises both parameter properties, which
 * the DependsOnProperty attributes link to the two text properties.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;

	using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
	using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
	using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
	using ch.AlraBex.Lantaria.NotifyPropertyChange;
	using ch.AlraBex.Lantaria.Wpf.Structure;

	public class DualProcessingMeasurementRangeIndicatorViewModel : LantariaViewModel
	{
		/// <summary>
		/// Watchers for the current X and Y channels. Each is disposed and replaced when a non-null
		/// channel is assigned to its side.
		/// </summary>
		private ObjectWatcher _xInputChannelWatcher;
		private ObjectWatcher _yInputChannelWatcher;

		public IInputChannel XInputChannel
		{
			get => this.GetValue<IInputChannel>();
			set => this.SetValue(value);
		}

		public IInputChannel YInputChannel
		{
			get => this.GetValue<IInputChannel>();
			set => this.SetValue(value);
		}

		/// <summary>
		/// Null until both sides have a position range. Both are first converted to the default gap
		/// unit so that GetPhysicalValueRange compares and combines numbers in one unit.
		/// </summary>
		[DependsOnProperty(nameof(XInputChannel))]
		[DependsOnProperty(nameof(YInputChannel))]
		[DependsOnProperty(nameof(RangeInverted))]
		[DependsOnProperty(nameof(XDcDomainParameters))]
		[DependsOnProperty(nameof(YDcDomainParameters))]
		public string RangeInGapUnitText
		{
			get
			{
				var xPositionRangeInGapUnit = this.XDcDomainParameters?.PositionRangeInGapUnit?.ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit);
				var yPositionRangeInGapUnit = this.YDcDomainParameters?.PositionRangeInGapUnit?.ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit);

				if (xPositionRangeInGapUnit == null || yPositionRangeInGapUnit == null)
				{
					return null;
				}

				var positionRange = this.GetPhysicalValueRange(this.RangeInverted, xPositionRangeInGapUnit, yPositionRangeInGapUnit);
				return positionRange.ToString(false, false, false);
			}
		}	

		/// <summary>
		/// Gives text only when both sensor chains output voltage and their system ranges format to
		/// the same string. In every other case it is null.
		/// </summary>
		[DependsOnProperty(nameof(XInputChannel))]
		[DependsOnProperty(nameof(YInputChannel))]
		[DependsOnProperty(nameof(XDcDomainParameters))]
		[DependsOnProperty(nameof(YDcDomainParameters))]
		public string SensorRangeText
		{
			get
			{
				var xSensorChain = this.XInputChannel?.SensorChain;
				var ySensorChain = this.YInputChannel?.SensorChain;

				if (xSensorChain == null || ySensorChain == null || !xSensorChain.IsOutputUnitVoltage || !ySensorChain.IsOutputUnitVoltage)
				{
					return null;
				}

				// The computed ranges are discarded. These calls are made only for the out flag
				// saying whether each range uses a plus-minus symbol, and that flag shapes the
				// texts compared below.
				var _ = xSensorChain.GetPhysicalValueRange(TransferFunctions.TransferFunctionCalculationMode.RangeCalculation, xSensorChain.SensorSystemRange, out var xIsUsingPlusMinusSymbol);
				var __ = ySensorChain.GetPhysicalValueRange(TransferFunctions.TransferFunctionCalculationMode.RangeCalculation, ySensorChain.SensorSystemRange, out var yIsUsingPlusMinusSymbol);

				var xSensorSystemRange = xSensorChain.SensorSystemRange.ConvertToReference();
				var ySensorSystemRange = ySensorChain.SensorSystemRange.ConvertToReference();

				var xSensorSystemRangeText = xSensorSystemRange.ToString(xIsUsingPlusMinusSymbol, false, false);
				var ySensorSystemRangeText = ySensorSystemRange.ToString(yIsUsingPlusMinusSymbol, false, false);

				// Compares formatted text rather than values, so ranges that print the same count
				// as equal.
				if (!xSensorSystemRangeText.Equals(ySensorSystemRangeText))
				{
					return null; //this should not happen if both channels are in dual probe measurement range
				}

				return "±" + xSensorSystemRangeText + " Ⱦ";
			}
		}

		public DcDomainParameters XDcDomainParameters
		{
			get => this.GetValue<DcDomainParameters>();
			set => this.SetValue(value);
		}

		public DcDomainParameters YDcDomainParameters
		{
			get => this.GetValue<DcDomainParameters>();
			set => this.SetValue(value);
		}

		public bool RangeInverted
		{
			get => this.GetValue<bool>();
			set => this.SetValue(value);
		}

		public DualProcessingMeasurementRangeIndicatorViewModel()
		{

		}

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

			switch (propertyName)
			{
				case nameof(this.XInputChannel):
					if (newValue is IInputChannel xInputChannel)
					{
						this.UnregisterInputChannelWatcher(this._xInputChannelWatcher);
						this._xInputChannelWatcher = this.RegisterInputChannelWatcher(xInputChannel);
					}

					break;
				case nameof(this.YInputChannel):
					if (newValue is IInputChannel yInputChannel)
					{
						this.UnregisterInputChannelWatcher(this._yInputChannelWatcher);
						this._yInputChannelWatcher = this.RegisterInputChannelWatcher(yInputChannel);
					}

					break;
				case nameof(this.XDcDomainParameters):
					// Assigning XInputChannel runs this method again under the XInputChannel case,
					// so the watcher is swapped before the subscriptions below are moved. A null
					// anywhere along the chain yields a null channel.
					this.XInputChannel = this.XDcDomainParameters?.StaticDataEntityWithInputProvider?.InputProvider?.InputChannel;

					// Unsubscribing the replaced parameters stops them from triggering refreshes.
					// X and Y share one handler because it refreshes both sides.
					if (previousValue is DcDomainParameters xDomainParametersToRemove)
					{
						xDomainParametersToRemove.PropertyChanged -= this.OnDcDomainParametersPropertyChanged;
					}

					if (newValue is DcDomainParameters xDomainParameters)
					{
						xDomainParameters.PropertyChanged += this.OnDcDomainParametersPropertyChanged;
					}

					break;
				case nameof(this.YDcDomainParameters):
					// Same steps as the X case, for the Y side.
					this.YInputChannel = this.YDcDomainParameters?.StaticDataEntityWithInputProvider?.InputProvider?.InputChannel;

					if (previousValue is DcDomainParameters yDomainParametersToRemove)
					{
						yDomainParametersToRemove.PropertyChanged -= this.OnDcDomainParametersPropertyChanged;
					}

					if (newValue is DcDomainParameters yDomainParameters)
					{
						yDomainParameters.PropertyChanged += this.OnDcDomainParametersPropertyChanged;
					}

					break;
			}
		}

		[SuppressMessage("ReSharper", "ConstantConditionalAccessQualifier", Justification = "This function can return null since its argument is optionnal.")]
		private ObjectWatcher RegisterInputChannelWatcher(IInputChannel inputChannel)
		{
			if (inputChannel == null)
			{
				throw new System.InvalidOperationException("Could not register a channel watcher since the channel is null.");
			}

			var objectWatcher = new ObjectWatcher(inputChannel, true);
			// WeakEventManager holds the handler weakly, so the watcher does not keep this view
			// model alive.
			WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.AddHandler(objectWatcher, nameof(ObjectWatcher.ObjectChanged), this.OnInputChannelWatcherObjectChanged);

			return objectWatcher;
		}

		[SuppressMessage("ReSharper", "ConstantConditionalAccessQualifier", Justification = "This function can return null since its argument is optionnal.")]
		private void UnregisterInputChannelWatcher(ObjectWatcher inputChannelObjectWatcher)
		{
			if (inputChannelObjectWatcher != null)
			{
				WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.RemoveHandler(inputChannelObjectWatcher, nameof(ObjectWatcher.ObjectChanged), this.OnInputChannelWatcherObjectChanged);
				inputChannelObjectWatcher.Dispose();
			}
		}

		/// <summary>
		/// Either watcher refreshes both sides, because each text property combines X and Y.
		/// </summary>
		private void OnInputChannelWatcherObjectChanged(object sender, ObjectChangedEventArgs args)
		{
			this.RaisePropertyChanged(nameof(this.XDcDomainParameters));
			this.RaisePropertyChanged(nameof(this.YDcDomainParameters));
		}

		private void OnDcDomainParametersPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.RaisePropertyChanged(nameof(this.XDcDomainParameters));
			this.RaisePropertyChanged(nameof(this.YDcDomainParameters));
		}

		/// <summary>
		/// Each bound comes from Y when X contains that Y bound, and otherwise from X. Example:
		/// with X [-2, 2] and Y [-1, 3], -1 lies in X so the minimum is -1, and 3 does not so the
		/// maximum is 2, giving [-1, 2]. When inverted, both bounds are negated to 1 and -2. The
		/// result takes X's unit.
		/// </summary>
		private PhysicalValueRange GetPhysicalValueRange(bool isRangeInverted, PhysicalValueRange xPhysicalValueRange, PhysicalValueRange yPhysicalValueRange)
		{
			// The test compares physical values with their units, while the bounds below are taken
			// as plain numbers. This is why the caller converts both ranges to one unit first.
			var xContainsMinYValue = xPhysicalValueRange.IsPhysicalValueInRange(yPhysicalValueRange.MinimumPhysicalValue);
			var xContainsMaxYValue = xPhysicalValueRange.IsPhysicalValueInRange(yPhysicalValueRange.MaximumPhysicalValue);

			var minimalValue = xContainsMinYValue ? yPhysicalValueRange.MinimumValue : xPhysicalValueRange.MinimumValue;
			var maximalValue = xContainsMaxYValue ? yPhysicalValueRange.MaximumValue : xPhysicalValueRange.MaximumValue;

			if (isRangeInverted)
			{
				minimalValue *= -1;
				maximalValue *= -1;
			}

			var positionRange = new PhysicalValueRange(minimalValue, maximalValue, xPhysicalValueRange.Unit);

			return positionRange;
		}
	}
}
