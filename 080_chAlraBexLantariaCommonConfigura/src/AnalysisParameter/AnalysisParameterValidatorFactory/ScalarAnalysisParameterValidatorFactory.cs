using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory
{
	/// <summary>
	/// This factory allows calculated items that contains a scalar processing result according to the
	/// passed scalar analysis parameter entity.
	/// </summary>
	public class ScalarAnalysisParameterValidatorFactory : IAnalysisParameterValidatorFactory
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
			return analysisParameterItem is ScalarAnalysisParameterItem && analysisParameterEntity is ScalarAnalysisParameterEntity;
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
			var scalarAnalysisParameterItem = (ScalarAnalysisParameterItem) analysisParameterItem;
			var scalarAnalysisParameterEntity = (ScalarAnalysisParameterEntity) analysisParameterEntity;

			// A missing rectifier is accepted only when the entity lists no compatible rectifiers
			// at all.
			var containRectifier = (scalarAnalysisParameterItem.Rectifier == null && !scalarAnalysisParameterEntity.CompatibleRectifiers.Any());
			// Otherwise the item's rectifier must be one of the entity's compatible rectifiers.
			containRectifier = containRectifier || scalarAnalysisParameterEntity.CompatibleRectifiers.Contains(scalarAnalysisParameterItem.Rectifier);
			// Only the units group has to match, so for example two different units of the same
			// group still pass.
			return containRectifier && scalarAnalysisParameterEntity.PhysicalQuantity.UnitsGroup.Equals(scalarAnalysisParameterItem.Value.Unit.UnitsGroup);
		}

		public int GetFactoryPriority()
		{
			return 1024; // any none zero value is priority
		}
	}
}
