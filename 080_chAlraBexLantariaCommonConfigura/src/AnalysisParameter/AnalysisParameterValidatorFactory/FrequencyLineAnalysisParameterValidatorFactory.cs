/*
 * Validates a frequency-line item against its entity, checking amplitude and frequency separately,
 * each with its own compatible-rectifier list and physical quantity.
 */
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory
{
    public class FrequencyLineAnalysisParameterValidatorFactory : IAnalysisParameterValidatorFactory
    {
        public bool IsApplicable(
            IAnalysisParameterItem analysisParameterItem,
            IAnalysisParameterEntity analysisParameterEntity)
        {
            return analysisParameterItem is FrequencyLineAnalysisParameterItem &&
                   analysisParameterEntity is FrequencyLineAnalysisParameterEntity;
        }

        public bool IsAnalysisParameterValid(
            IAnalysisParameterItem analysisParameterItem,
            IAnalysisParameterEntity analysisParameterEntity)
        {
            var item = (FrequencyLineAnalysisParameterItem)analysisParameterItem;
            var entity = (FrequencyLineAnalysisParameterEntity)analysisParameterEntity;
            // Amplitude is checked against CompatibleRectifiers and PhysicalQuantity, and
            // frequency against FrequencyCompatibleRectifiers and FrequencyPhysicalQuantity. A
            // null rectifier passes only when its list is empty. Both values are read
            // unconditionally, so they must be set.
            return (item.AmplitudeRectifier == null && !entity.CompatibleRectifiers.Any() ||
                    entity.CompatibleRectifiers.Contains(item.AmplitudeRectifier)) &&
                   (item.FrequencyRectifier == null && !entity.FrequencyCompatibleRectifiers.Any() ||
                    entity.FrequencyCompatibleRectifiers.Contains(item.FrequencyRectifier)) &&
                   entity.PhysicalQuantity.UnitsGroup.Equals(item.AmplitudeValue.Unit.UnitsGroup) &&
                   entity.FrequencyPhysicalQuantity.UnitsGroup.Equals(item.FrequencyValue.Unit.UnitsGroup);
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Every factory here returns 1024, so the manager's choice between applicable ones
            // falls to registration order.
            return 1024;
        }
    }
}
