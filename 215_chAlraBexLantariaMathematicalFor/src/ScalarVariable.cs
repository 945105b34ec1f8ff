/*
 * Describes one named numeric input and how its raw amplitude is converted: first between
 * rectifiers, then between amplitude units. The result of both steps is the value the expression
 * sees, and subclasses reuse this path for their amplitude.
 */
namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public class ScalarVariable : IFormulaVariable
	{
		#region properties

		public string Name { get; set; }

		public Unit AmplitudeSourceUnit { get; set; }

		public Unit AmplitudeTargetUnit { get; set; }

		public Rectifier SourceRectifier { get; set; }

		public Rectifier TargetRectifier { get; set; }

		#endregion

		#region construction and initialization

		public ScalarVariable(string name,
			Unit amplitudeSourceUnit,
			Unit amplitudeTargetUnit,
			Rectifier amplitudeSourceRectifier,
			Rectifier amplitudeTargetRectifier)
		{
			Name = name;
			AmplitudeSourceUnit = amplitudeSourceUnit;
			AmplitudeTargetUnit = amplitudeTargetUnit;
			SourceRectifier = amplitudeSourceRectifier;
			TargetRectifier = amplitudeTargetRectifier;
		}

		#endregion

		#region methods

		public float GetAmplitudeConvertedValue(float amplitude)
		{
			// The rectifier step runs before the unit step. If either rectifier is null the
			// amplitude passes through unchanged, so only the unit conversion applies.
			var convertedAmplitude = ValueConversionHelper.ConvertToPreferredRectifier(amplitude, SourceRectifier,
				TargetRectifier);

			convertedAmplitude = AmplitudeSourceUnit.ConvertToAnotherUnit(convertedAmplitude, AmplitudeTargetUnit);

			return convertedAmplitude;
		}

		#endregion
	}
}
