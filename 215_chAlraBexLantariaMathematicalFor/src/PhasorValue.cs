/*
 * Carries one phasor input, which is amplitude and phase from VectorValue plus a frequency. It
 * formats all three through its PhasorVariable's conversions, so the text matches what
 * FormulaEvaluator writes into the context.
 */
namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public class PhasorValue : VectorValue
	{
		private readonly PhasorVariable _phasorVariable;

		public float Frequency { get; set; }

		public PhasorValue(PhasorVariable phasorVariable, float amplitude, float phaseValue, float frequency) : base(phasorVariable, amplitude, phaseValue)
		{
			_phasorVariable = phasorVariable;
			Frequency = frequency;
		}

		public override string ToString()
		{
			var convertedAmplitude = _phasorVariable.GetAmplitudeConvertedValue(Amplitude);
			var convertedPhase = _phasorVariable.GetConvertedPhaseValue(PhaseValue);
			var convertedFrequency = _phasorVariable.GetFrequencyConvertedValue(Frequency);

			// Gives text of the form "amplitude@phase -> frequency", with each part already
			// converted.
			return $"{convertedAmplitude}@{convertedPhase} -> {convertedFrequency}";
		}
	}
}
