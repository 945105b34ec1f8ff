/*
 * Validates an orbit item, whose single XY rectifier and XY unit cover both axes, against the
 * entity's compatible rectifiers and physical quantity.
 */
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory
{
    public class OrbitAnalysisParameterValidatorFactory : IAnalysisParameterValidatorFactory
    {
        public bool IsApplicable(
            IAnalysisParameterItem analysisParameterItem,
            IAnalysisParameterEntity analysisParameterEntity)
        {
            return analysisParameterItem is OrbitAnalysisParameterItem &&
                   analysisParameterEntity is OrbitAnalysisParameterEntity;
        }

        public bool IsAnalysisParameterValid(
            IAnalysisParameterItem analysisParameterItem,
            IAnalysisParameterEntity analysisParameterEntity)
        {
            var item = (OrbitAnalysisParameterItem)analysisParameterItem;
            var entity = (OrbitAnalysisParameterEntity)analysisParameterEntity;
            // The rectifier passes when it is listed, or when it is null and the list is empty.
            // The unit must share the entity's units group, and it is read unconditionally, so it
            // must be set.
            return (item.XYRectifier == null && !entity.CompatibleRectifiers.Any() ||
                    entity.CompatibleRectifiers.Contains(item.XYRectifier)) &&
                   entity.PhysicalQuantity.UnitsGroup.Equals(item.XYUnit.UnitsGroup);
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            return 1024;
        }
    }
}
