using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Extensions
{
	/// <summary>
	/// Various extension methods for/around <see cref="StaticAnalysisParameterItem"/>.
	/// </summary>
	public static class StaticAnalysisParameterItemExtension
	{
		/// <summary>
		/// Tries to determine the amplitude of the <see cref="CartesianPairAnalysisParameterItem"/> along its X-axis
		/// and returns it blied into the passed unit and rectifier.
		/// </summary>
		/// <param name="item">The <see cref="CartesianPairAnalysisParameterItem"/>.</param>
		/// <param name="unit">The unit to bi the amplitude into.</param>
		/// <param name="rectifier">The rectifier to bi the amplitude into.</param>
		/// <param name="xAmplitude">Resulting amplitude, bied into the passed unit and rectifier.</param>
		/// <returns>true if successful, otherwise false, see also <paramref name="xAmplitude"/>.</returns>
		public static bool TryGetXAmplitude(this CartesianPairAnalysisParameterItem item, Unit unit, Rectifier rectifier,
			out float xAmplitude)
		{
			// A null XValue is reported as false here, since the private overload calls
			// CanConvertValueTo as an instance method.
			if (item.XValue == null)
			{
				xAmplitude = float.NaN;
				return false;
			}

			return TryGetAmplitude(item.XValue, item.XRectifier, unit, rectifier, out xAmplitude);
		}

		/// <summary>
		/// Tries to determine the amplitude of the <see cref="CartesianPairAnalysisParameterItem"/> along its Y-axis
		/// and returns it blied into the passed unit and rectifier.
		/// </summary>
		/// <param name="item">The <see cref="CartesianPairAnalysisParameterItem"/>.</param>
		/// <param name="unit">The unit to bi the amplitude into.</param>
		/// <param name="rectifier">The rectifier to bi the amplitude into.</param>
		/// <param name="yAmplitude">Resulting amplitude, bied into the passed unit and rectifier.</param>
		/// <returns>true if successful, otherwise false, see also <paramref name="yAmplitude"/>.</returns>
		public static bool TryGetYAmplitude(this CartesianPairAnalysisParameterItem item, Unit unit, Rectifier rectifier,
			out float yAmplitude)
		{
			if (item.YValue == null)
			{
				yAmplitude = float.NaN;
				return false;
			}

			return TryGetAmplitude(item.YValue, item.YRectifier, unit, rectifier, out yAmplitude);
		}

		/// <summary>
		/// Tries to determine the amplitude of the <see cref="StaticAnalysisParameterItem"/>
		/// and returns it blied into the passed unit and rectifier.
		/// </summary>
		/// <param name="item">The <see cref="StaticAnalysisParameterItem"/>.</param>
		/// <param name="unit">The unit to bi the amplitude into.</param>
		/// <param name="rectifier">The rectifier to bi the amplitude into.</param>
		/// <param name="amplitude">Resulting amplitude, bied into the passed unit and rectifier.</param>
		/// <returns>true if successful, otherwise false, see also <paramref name="amplitude"/>.</returns>
		public static bool TryGetAmplitude(this StaticAnalysisParameterItem item, Unit unit, Rectifier rectifier,
			out float amplitude)
		{
			// Each supported type is cast to its concrete class; the cast fails if Type does not
			// match the runtime class.
			PhysicalValue amplitudeValue;
			Rectifier amplitudeRectifier;
			switch (item.Type)
			{
				case AnalysisParameterType.Scalar:
					var scalarItem = (ScalarAnalysisParameterItem)item;
					amplitudeValue = scalarItem.Value;
					amplitudeRectifier = scalarItem.Rectifier;
					break;
				case AnalysisParameterType.Vector:
					var vectorItem = (VectorAnalysisParameterItem)item;
					amplitudeValue = vectorItem.AmplitudeValue;
					amplitudeRectifier = vectorItem.AmplitudeRectifier;
					break;
				case AnalysisParameterType.FrequencyLine:
					var frequencyLineItem = (FrequencyLineAnalysisParameterItem)item;
					amplitudeValue = frequencyLineItem.AmplitudeValue;
					amplitudeRectifier = frequencyLineItem.AmplitudeRectifier;
					break;
				case AnalysisParameterType.Phasor:
					var phasorItem = (PhasorAnalysisParameterItem)item;
					amplitudeValue = phasorItem.AmplitudeValue;
					amplitudeRectifier = phasorItem.AmplitudeRectifier;
					break;
				case AnalysisParameterType.CartesianPair:
					var cartesianPairItem = (CartesianPairAnalysisParameterItem)item;
					// This looks up the extension for the pair type. Without one it binds back to
					// this method and, because the type is still Cartesian, recurses until the
					// stack overflows.
					return cartesianPairItem.TryGetAmplitude(unit, rectifier, out amplitude);
				default:
					// Other analysis types have no amplitude and throw instead of returning false.
					throw new NotSupportedException();
			}

			return TryGetAmplitude(amplitudeValue, amplitudeRectifier, unit, rectifier, out amplitude);
		}

		/// <summary>
		/// Tries to obtain the raw X-Y amplitudes and their respective rectifiers from the <see cref="CartesianPairAnalysisParameterItem"/>.
		/// </summary>
		/// <param name="item">The <see cref="CartesianPairAnalysisParameterItem"/>.</param>
		/// <param name="xAmplitude">Obtains the raw X-amplitude if successful, otherwise null.</param>
		/// <param name="yAmplitude">Obtains the raw Y-amplitude if successful, otherwise null.</param>
		/// <returns>True if successful, otherwise false.</returns>
		public static bool TryGetXyRawAmplitudes(this CartesianPairAnalysisParameterItem item,
			out MeasuredPhysicalValue xAmplitude, out MeasuredPhysicalValue yAmplitude)
		{
			// Both axes must be present, otherwise both outputs are null together.
			if (item.XValue == null || item.YValue == null)
			{
				xAmplitude = null;
				yAmplitude = null;
				return false;
			}

			xAmplitude = new MeasuredPhysicalValue(item.XValue, item.XRectifier);
			yAmplitude = new MeasuredPhysicalValue(item.YValue, item.YRectifier);
			return true;
		}

		/// <summary>
		/// Tries to obtain the raw amplitude of the <see cref="StaticAnalysisParameterItem"/>.
		/// </summary>
		/// <param name="item">The <see cref="StaticAnalysisParameterItem"/>.</param>
		/// <param name="amplitude">Obtains the raw amplitude if successful, otherwise null.</param>
		/// <returns>True if successful, otherwise false.</returns>
		public static bool TryGetRawAmplitude(this StaticAnalysisParameterItem item, out MeasuredPhysicalValue amplitude)
		{
			switch (item.Type)
			{
				case AnalysisParameterType.Scalar:
					var scalarItem = (ScalarAnalysisParameterItem)item;
					amplitude = new MeasuredPhysicalValue(scalarItem.Value, scalarItem.Rectifier);
					return true;
				case AnalysisParameterType.Vector:
					var vectorItem = (VectorAnalysisParameterItem)item;
					amplitude = new MeasuredPhysicalValue(vectorItem.AmplitudeValue, vectorItem.AmplitudeRectifier);
					return true;
				case AnalysisParameterType.FrequencyLine:
					var frequencyLineItem = (FrequencyLineAnalysisParameterItem)item;
					amplitude = new MeasuredPhysicalValue(frequencyLineItem.AmplitudeValue, frequencyLineItem.AmplitudeRectifier);
					return true;
				case AnalysisParameterType.Phasor:
					var phasorItem = (PhasorAnalysisParameterItem)item;
					amplitude = new MeasuredPhysicalValue(phasorItem.AmplitudeValue, phasorItem.AmplitudeRectifier);
					return true;
				case AnalysisParameterType.CartesianPair:
					var cartesianPairItem = (CartesianPairAnalysisParameterItem)item;
					// A combined amplitude is built only when both axes share rectifier and unit.
					// The result keeps the X unit and rectifier, so no conversion is involved.
					if (cartesianPairItem.XRectifier.Equals(cartesianPairItem.YRectifier) &&
						cartesianPairItem.XValue.Unit.Equals(cartesianPairItem.YValue.Unit) &&
						cartesianPairItem.TryGetAmplitude(cartesianPairItem.XValue.Unit, cartesianPairItem.XRectifier, out float resultAmplitude))
					{
						amplitude = new MeasuredPhysicalValue(new PhysicalValue(resultAmplitude, cartesianPairItem.XValue.Unit, true), cartesianPairItem.XRectifier);
						return true;
					}
					else
					{
						// Mismatched axes give false here, while an unsupported type throws below.
						amplitude = null;
						return false;
					}
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Tries to determine the phase of the <see cref="StaticAnalysisParameterItem" />
		/// and returns it blied into the passed unit and rectifier.
		/// </summary>
		/// <param name="item">The <see cref="StaticAnalysisParameterItem" />.</param>
		/// <param name="unit">The unit to bi the amplitude into.</param>
		/// <param name="rectifier">The rectifier to bi the amplitude into.</param>
		/// <param name="phase">Resulting phase, bied into the passed unit and rectifier.</param>
		/// <returns>true if successful, otherwise false, see also <paramref name="phase" />.</returns>
		public static bool TryGetPhase(this StaticAnalysisParameterItem item, Unit unit, Rectifier rectifier,
			out float phase)
		{
			PhysicalValue phaseValue;
			Rectifier phaseRectifier;
			switch (item.Type)
			{
				case AnalysisParameterType.Vector:
					var vectorItem = (VectorAnalysisParameterItem)item;
					phaseValue = vectorItem.PhaseValue;
					phaseRectifier = vectorItem.PhaseRectifier;
					break;
				case AnalysisParameterType.Phasor:
					var phasorItem = (PhasorAnalysisParameterItem)item;
					phaseValue = phasorItem.PhaseValue;
					phaseRectifier = phasorItem.PhaseRectifier;
					break;
				default:
					throw new NotSupportedException();
			}

			// An incompatible unit gives NaN and false; an unsupported type throws instead.
			if (!phaseValue.CanConvertValueTo(unit))
			{
				phase = float.NaN;
				return false;
			}

			// The order is value to reference unit, then rectifier change, then reference to the
			// target unit.
			var resultPhase = phaseValue.ConvertToReference().Value;

			// The rectifier change is skipped when either side is null, leaving the value
			// untouched.
			if (phaseRectifier != null && rectifier != null && !phaseRectifier.Equals(rectifier))
				resultPhase = phaseRectifier.ConvertTo(rectifier, resultPhase);

			phase = unit.ConvertFromReference(resultPhase);
			return true;
		}

		/// <summary>
		/// Tries to obtain the raw phase of the <see cref="StaticAnalysisParameterItem"/>.
		/// </summary>
		/// <param name="item">The <see cref="StaticAnalysisParameterItem"/>.</param>
		/// <param name="phase">Obtains the raw phase if successful, otherwise null.</param>
		/// <returns>True if successful, otherwise false.</returns>
		public static bool TryGetRawPhase(this StaticAnalysisParameterItem item, out MeasuredPhysicalValue phase)
		{
			// Only vector and phasor items carry a phase; all other types throw.
			switch (item.Type)
			{
				case AnalysisParameterType.Vector:
					var vectorItem = (VectorAnalysisParameterItem)item;
					phase = new MeasuredPhysicalValue(vectorItem.PhaseValue, vectorItem.PhaseRectifier);
					return true;
				case AnalysisParameterType.Phasor:
					var phasorItem = (PhasorAnalysisParameterItem)item;
					phase = new MeasuredPhysicalValue(phasorItem.PhaseValue, phasorItem.PhaseRectifier);
					return true;
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Tries to determine the frequency of the <see cref="StaticAnalysisParameterItem" />
		/// and returns it blied into the passed unit and rectifier.
		/// </summary>
		/// <param name="item">The <see cref="StaticAnalysisParameterItem" />.</param>
		/// <param name="unit">The unit to bi the amplitude into.</param>
		/// <param name="frequency">Resulting phase, bied into the passed unit and rectifier.</param>
		/// <returns>true if successful, otherwise false, see also <paramref name="frequency" />.</returns>
		public static bool TryGetFrequency(this StaticAnalysisParameterItem item, Unit unit, out float frequency)
		{
			// Frequencies have no rectifier, so only the unit conversion is applied.
			PhysicalValue frequencyValue;
			switch (item.Type)
			{
				case AnalysisParameterType.FrequencyLine:
					frequencyValue = ((FrequencyLineAnalysisParameterItem)item).FrequencyValue;
					break;
				case AnalysisParameterType.Phasor:
					frequencyValue = ((PhasorAnalysisParameterItem)item).FrequencyValue;
					break;
				default:
					throw new NotSupportedException();
			}

			if (!frequencyValue.CanConvertValueTo(unit))
			{
				frequency = float.NaN;
				return false;
			}

			var resultFrequency = frequencyValue.ConvertToReference().Value;
			frequency = unit.ConvertFromReference(resultFrequency);
			return true;
		}

		/// <summary>
		/// Tries to obtain the raw frequency of the <see cref="StaticAnalysisParameterItem"/>.
		/// </summary>
		/// <param name="item">The <see cref="StaticAnalysisParameterItem"/>.</param>
		/// <param name="frequency">Obtains the raw frequency if successful, otherwise null.</param>
		/// <returns>True if successful, otherwise false.</returns>
		public static bool TryGetRawFrequency(this StaticAnalysisParameterItem item, out MeasuredPhysicalValue frequency)
		{
			// The raw frequency is wrapped with a null rectifier.
			PhysicalValue frequencyValue;
			switch (item.Type)
			{
				case AnalysisParameterType.FrequencyLine:
					frequencyValue = ((FrequencyLineAnalysisParameterItem)item).FrequencyValue;
					frequency = new MeasuredPhysicalValue(frequencyValue, null);
					return true;
				case AnalysisParameterType.Phasor:
					frequencyValue = ((PhasorAnalysisParameterItem)item).FrequencyValue;
					frequency = new MeasuredPhysicalValue(frequencyValue, null);
					return true;
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Shared conversion for all amplitude lookups. It returns NaN and false when the unit is
		/// incompatible, so callers must check the result before using the value.
		/// </summary>
		private static bool TryGetAmplitude(PhysicalValue amplitudeValue, Rectifier amplitudeRectifier, Unit unit, Rectifier rectifier, out float amplitude)
		{
			if (!amplitudeValue.CanConvertValueTo(unit))
			{
				amplitude = float.NaN;
				return false;
			}

			var resultAmplitude = amplitudeValue.ConvertToReference().Value;

			// The rectifier conversion runs in reference units, between the two unit steps.
			if (amplitudeRectifier != null && rectifier != null && !amplitudeRectifier.Equals(rectifier))
				resultAmplitude = amplitudeRectifier.ConvertTo(rectifier, resultAmplitude);

			amplitude = unit.ConvertFromReference(resultAmplitude);
			return true;
		}
	}
}
