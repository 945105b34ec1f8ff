using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory
{
	/// <summary>
	/// This factory allows calculated items that contains a spectrum processing result according to the
	/// passed spectrum analysis parameter entity.
	/// </summary>
	public class SpectrumAnalysisParameterValidatorFactory : IAnalysisParameterValidatorFactory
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
			return analysisParameterItem is SpectrumAnalysisParameterItem && analysisParameterEntity is SpectrumAnalysisParameterEntity;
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
			var spectrumAnalysisParameterItem = (SpectrumAnalysisParameterItem) analysisParameterItem;
			var spectrumAnalysisParameterEntity = (SpectrumAnalysisParameterEntity) analysisParameterEntity;

			// A missing amplitude rectifier is accepted only when the entity lists no compatible
			// rectifiers.
			var containRectifier = (spectrumAnalysisParameterItem.AmplitudeRectifier == null && !spectrumAnalysisParameterEntity.CompatibleRectifiers.Any());
			containRectifier = containRectifier || spectrumAnalysisParameterEntity.CompatibleRectifiers.Contains(spectrumAnalysisParameterItem.AmplitudeRectifier);

			// The phase rectifier follows the same rule, but is checked against the separate phase
			// list.
			var containPhaseRectifier = (spectrumAnalysisParameterItem.PhaseRectifier == null && !spectrumAnalysisParameterEntity.PhaseCompatibleRectifiers.Any());
			containPhaseRectifier = containPhaseRectifier || spectrumAnalysisParameterEntity.PhaseCompatibleRectifiers.Contains(spectrumAnalysisParameterItem.PhaseRectifier);

			// Amplitude and phase units are each checked against their own physical quantity, by
			// units group only.
			var containCorrectAmplitudeUnitsGroup = spectrumAnalysisParameterEntity.PhysicalQuantity.UnitsGroup.Equals(spectrumAnalysisParameterItem.AmplitudeUnit.UnitsGroup);
			var containCorrectPhaseUnitsGroup = spectrumAnalysisParameterEntity.PhasePhysicalQuantity.UnitsGroup.Equals(spectrumAnalysisParameterItem.PhaseUnit.UnitsGroup);

			// All four checks must hold, so a valid amplitude side cannot make up for a phase
			// mismatch.
			return containRectifier && containPhaseRectifier && containCorrectAmplitudeUnitsGroup && containCorrectPhaseUnitsGroup;
		}

		public int GetFactoryPriority()
		{
			return 1024; // any none zero value is priority
		}
	}
}
