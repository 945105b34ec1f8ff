/*
 * Adds a phase to a scalar value and formats both through the VectorVariable's conversions.
 */
namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public class VectorValue : ScalarValue
	{
		private readonly VectorVariable _vectorVariable;

		public float PhaseValue { get; set; }

		public VectorValue(VectorVariable vectorVariable, float amplitude, float phaseValue) : base(vectorVariable, amplitude)
		{
			_vectorVariable = vectorVariable;
			PhaseValue = phaseValue;
		}

		public override string ToString()
		{
			var convertedAmplitude = _vectorVariable.GetAmplitudeConvertedValue(Amplitude);
			var convertedPhase = _vectorVariable.GetConvertedPhaseValue(PhaseValue);

			// Gives text of the form "amplitude@phase", with the phase already in radians.
			return $"{convertedAmplitude}@{convertedPhase}";
		}
	}
}
