using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory
{
	/// <summary>
	/// This factory allows calculated items that contains a waveform processing result according to the
	/// passed waveform analysis parameter entity.
	/// </summary>
	public class WaveformAnalysisParameterValidatorFactory : IAnalysisParameterValidatorFactory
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
			return analysisParameterItem is WaveformAnalysisParameterItem && analysisParameterEntity is WaveformAnalysisParameterEntity;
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
			var waveformAnalysisParameterItem = (WaveformAnalysisParameterItem) analysisParameterItem;
			var waveformAnalysisParameterEntity = (WaveformAnalysisParameterEntity) analysisParameterEntity;

			// A missing amplitude rectifier is accepted only when the entity lists no compatible
			// rectifiers.
			var containRectifier = (waveformAnalysisParameterItem.AmplitudeRectifier == null && !waveformAnalysisParameterEntity.CompatibleRectifiers.Any());
			containRectifier = containRectifier || waveformAnalysisParameterEntity.CompatibleRectifiers.Contains(waveformAnalysisParameterItem.AmplitudeRectifier);
			// Only the amplitude side is checked here; a waveform item carries no phase rectifier
			// or phase unit.
			return containRectifier && waveformAnalysisParameterEntity.PhysicalQuantity.UnitsGroup.Equals(waveformAnalysisParameterItem.AmplitudeUnit.UnitsGroup);
		}

		/// <inheritdoc />
		public int GetFactoryPriority()
		{
			return 1024; // any none zero value is priority
		}
	}
}
