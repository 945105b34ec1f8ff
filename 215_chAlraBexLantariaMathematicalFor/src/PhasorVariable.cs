/*
 * Extends the vector variable with a frequency that is converted from FrequencySourceUnit to
 * FrequencyTargetUnit before it reaches the expression context.
 */
namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public class PhasorVariable : VectorVariable
	{
		#region properties

		public float Frequency { get; set; }

		public Unit FrequencySourceUnit { get; set; }

		public Unit FrequencyTargetUnit { get; set; }

	    #endregion

        #region construction and initialization

        public PhasorVariable(string name,
			Unit amplitudeSourceUnit,
			Unit amplitudeTargetUnit,
			Rectifier amplitudeSourceRectifier,
            Rectifier amplitudeTargetRectifier,
            Unit phaseSourceUnit,
			Unit phaseTargetUnit,
			Unit frequencySourceUnit,
			Unit frequencyTargetUnit) : base(name, amplitudeSourceUnit, amplitudeTargetUnit, amplitudeSourceRectifier, amplitudeTargetRectifier, phaseSourceUnit, phaseTargetUnit)
		{
			FrequencySourceUnit = frequencySourceUnit;
			FrequencyTargetUnit = frequencyTargetUnit;
		}

		#endregion

		/// <summary>
		/// Called both by FormulaEvaluator when it updates the context and by PhasorValue.ToString,
		/// so both use the same converted frequency.
		/// </summary>
		public float GetFrequencyConvertedValue(float frequency)
		{
			return FrequencySourceUnit.ConvertToAnotherUnit(frequency, FrequencyTargetUnit);
		}
	}
}
