using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory
{
	/// <summary>
	/// This factory allows calculated items that contains a vector processing result according to the
	/// passed vector analysis parameter entity.
	/// </summary>
	public class VectorAnalysisParameterValidatorFactory : IAnalysisParameterValidatorFactory
	{
		/// <summary>
		/// Determines if the specified couple analysis parameter item and analysis parameter entity
		/// are applicable to a analysis parameter validator implementation.
		/// </summary>
		/// <param name="analysisParameterItem">The analysis parameter entity to be checked.</param>
		/// <param name="analysisParameterEntity">The measurement parameter entity to be checked.</param>
		/// <returns>
		/// true if they are applicable to a analysis parameter validator.
		/// </returns>
		public bool IsApplicable(IAnalysisParameterItem analysisParameterItem, IAnalysisParameterEntity analysisParameterEntity)
		{
			return analysisParameterItem is VectorAnalysisParameterItem && analysisParameterEntity is VectorAnalysisParameterEntity;
		}

		/// <summary>
		/// Determines if the specified analysis parameter item is valid accoring to the measurement parameter entity
		/// </summary>
		/// <param name="analysisParameterItem">analysis parameter item to be checked</param>
		/// <param name="analysisParameterEntity">measurement parameter entity to use while checking.</param>
		/// <returns>
		/// true if they are coherent
		/// </returns>
		public bool IsAnalysisParameterValid(IAnalysisParameterItem analysisParameterItem, IAnalysisParameterEntity analysisParameterEntity)
		{
			// The casts assume IsApplicable returned true for this pair; any other item or entity
			// type throws InvalidCastException.
			var vectorAnalysisParameterItem = (VectorAnalysisParameterItem) analysisParameterItem;
			var vectorAnalysisParameterEntity = (VectorAnalysisParameterEntity) analysisParameterEntity;
			// A missing amplitude rectifier is accepted only when the entity lists no compatible
			// rectifiers.
			var containRectifier = (vectorAnalysisParameterItem.AmplitudeRectifier == null && !vectorAnalysisParameterEntity.CompatibleRectifiers.Any());
			containRectifier = containRectifier || vectorAnalysisParameterEntity.CompatibleRectifiers.Contains(vectorAnalysisParameterItem.AmplitudeRectifier);

			// The phase rectifier is checked in the same way, against the separate phase
			// compatibility list.
			var containPhaseRectifier = (vectorAnalysisParameterItem.PhaseRectifier == null && !vectorAnalysisParameterEntity.PhaseCompatibleRectifiers.Any());
			containPhaseRectifier = containPhaseRectifier || vectorAnalysisParameterEntity.PhaseCompatibleRectifiers.Contains(vectorAnalysisParameterItem.PhaseRectifier);

			// Units groups are taken from the amplitude and phase values themselves, and compared
			// by group only.
			var containCorrectAmplitudeUnitsGroup = vectorAnalysisParameterEntity.PhysicalQuantity.UnitsGroup.Equals(vectorAnalysisParameterItem.AmplitudeValue.Unit.UnitsGroup);
			var containCorrectPhaseUnitsGroup = vectorAnalysisParameterEntity.PhasePhysicalQuantity.UnitsGroup.Equals(vectorAnalysisParameterItem.PhaseValue.Unit.UnitsGroup);

			// All four checks must hold for the vector item to be valid.
			return containRectifier && containPhaseRectifier && containCorrectAmplitudeUnitsGroup && containCorrectPhaseUnitsGroup;
		}

		/// <inheritdoc />
		public int GetFactoryPriority()
		{
			return 1024; // any none zero value is priority
		}
	}
}
