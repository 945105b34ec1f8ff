/*
 * Shows an initial gap value converted across the sensor chain held in Model: a value given in a
 * gap voltage or gap current unit is turned into its engineering value, and any other value is
 * turned into its electrical value. ConvertedInitialGap is not stored but computed on each read
 * from Model and Value. It is announced again whenever Value is set or any Model property changes,
 * so bound views read it afresh.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Wpf.Structure;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
	public class ConvertedInitialGapIndicatorViewModel : LantariaViewModelWithDependencies<SensorChain>
	{
		public override SensorChain Model
		{
			get => GetValue<SensorChain>();
			set => SetValue(value);
		}

		[DependsOnProperty(nameof(Model))]
		[DependsOnProperty(nameof(Value))]
		public PhysicalValue ConvertedInitialGap
		{
			get
			{
				// Stays null when Model or Value is missing or when a conversion returns null, so
				// the getter yields null instead of throwing.
				PhysicalValue valueAfterConversionFunctions = null;
				if (Model != null && Value != null)
				{
					if (IsInElectricalUnit())
					{
						valueAfterConversionFunctions = ConvertToEngineeringValue(Value);
					}
					else
					{
						valueAfterConversionFunctions = ConvertToElectricalValue(Value);
					}
				}

				// Rounds to five decimals, then narrows to float, keeping the converted unit; for
				// example 0.1234567 becomes 0.12346.
				return valueAfterConversionFunctions != null ?
					new PhysicalValue((float)Math.Round(valueAfterConversionFunctions.Value, 5), valueAfterConversionFunctions.Unit, true) : null;

			}
		}

		public PhysicalValue Value
		{
			get => GetValue<PhysicalValue>();
			set => SetValue(value);
		}

		public bool ShowParenthesis
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
			// ConvertedInitialGap has no backing value of its own, so its change must be raised by
			// hand whenever Value changes.
			if (propertyName == nameof(Value))
			{
				RaisePropertyChanged(nameof(ConvertedInitialGap));
			}
		}

		protected override void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnModelPropertyChanged(sender, e);
			RaisePropertyChanged(nameof(ConvertedInitialGap));

		}

		private PhysicalValue ConvertToElectricalValue(PhysicalValue value)
		{
			var f = new List<TransferFunctionResultInfo>();
			var result = TransferFunctionExecutionEngine.Instance.CalculateOutputValue(value, Model, TransferFunctionCalculationMode.GapCalculation, ref f);
			// The result is used only when the engine added nothing to f. Even then, a result
			// whose unit is in neither the gap current nor the gap voltage group yields null.
			if (f.Count == 0)
			{
				if (SystemUnitsProvider.PhysicalQuantities.GapCurrent.UnitsGroup.Equals(result.Unit.UnitsGroup))
				{
					return result.ConvertTo(SystemUnitsProvider.PhysicalQuantities.GapCurrent.DefaultUnit);
				}
				else if (SystemUnitsProvider.PhysicalQuantities.GapVoltage.UnitsGroup.Equals(result.Unit.UnitsGroup))
				{
					return result.ConvertTo(SystemUnitsProvider.PhysicalQuantities.GapVoltage.DefaultUnit);
				}
			}

			return null;
		}

		private PhysicalValue ConvertToEngineeringValue(PhysicalValue value)
		{
			var f = new List<TransferFunctionResultInfo>();
			var result = TransferFunctionExecutionEngine.Instance.CalculateInputValue(value, Model, TransferFunctionCalculationMode.GapCalculation, ref f);
			return  f.Count == 0 ? result : null;
		}

		private bool IsInElectricalUnit()
		{
			// The only caller checks Value first, so this guard fires only on a direct call with
			// no value.
			if(Value is null) throw new InvalidOperationException("Value can't be null");
			return SystemUnitsProvider.PhysicalQuantities.GapVoltage.UnitsGroup.Equals(Value.Unit.UnitsGroup) ||
				   SystemUnitsProvider.PhysicalQuantities.GapCurrent.UnitsGroup.Equals(Value.Unit.UnitsGroup);
		}
	}
}
