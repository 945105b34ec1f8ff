/*
 * Extends the scalar variable with a phase whose source unit is set per variable. The phase is
 * turned into radians before the context builds a complex number from it.
 */
namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public class VectorVariable : ScalarVariable
	{
		#region properties

		public float PhaseValue { get; set; }

		public Unit PhaseSourceUnit { get; set; }

		public Unit PhaseTargetUnit { get; set; }

		#endregion

		#region construction and initialization

		public VectorVariable(string name, Unit amplitudeSourceUnit, Unit amplitudeTargetUnit,
			Rectifier amplitudeSourceRectifier, Rectifier amplitudeTargetRectifier, Unit phaseSourceUnit,
			Unit phaseTargetUnit) : base(name, amplitudeSourceUnit, amplitudeTargetUnit, amplitudeSourceRectifier, amplitudeTargetRectifier)
		{
			PhaseSourceUnit = phaseSourceUnit;
			PhaseTargetUnit = phaseTargetUnit;
		}

		#endregion

		#region methods

		public float GetConvertedPhaseValue(float phase)
		{
			// Radians are the target because ZalveriaContextHandler.CreateComplexValue passes the
			// phase straight to Math.Cos and Math.Sin.
			return PhaseSourceUnit.ConvertToAnotherUnit(phase, SystemUnitsProvider.Units.Radian);
		}

		#endregion
	}
}
