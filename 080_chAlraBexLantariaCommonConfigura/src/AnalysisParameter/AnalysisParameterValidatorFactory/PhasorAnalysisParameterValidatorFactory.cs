/*
 * Validates a phasor item against its entity across amplitude, phase and frequency, each checked
 * against its own rectifier list and physical quantity.
 */
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory
{
    public class PhasorAnalysisParameterValidatorFactory : IAnalysisParameterValidatorFactory
    {
        public bool IsApplicable(
            IAnalysisParameterItem analysisParameterItem,
            IAnalysisParameterEntity analysisParameterEntity)
        {
            return analysisParameterItem is PhasorAnalysisParameterItem &&
                   analysisParameterEntity is PhasorAnalysisParameterEntity;
        }

        public bool IsAnalysisParameterValid(
            IAnalysisParameterItem analysisParameterItem,
            IAnalysisParameterEntity analysisParameterEntity)
        {
            var item = (PhasorAnalysisParameterItem)analysisParameterItem;
            var entity = (PhasorAnalysisParameterEntity)analysisParameterEntity;
            // Each rectifier passes when it is listed, or when it is null and its list is empty.
            // Amplitude and phase values are required, while a null FrequencyValue skips the
            // frequency units check. Its rectifier is still tested, so a null value with a null
            // rectifier needs an empty frequency list.
            return (item.AmplitudeRectifier == null && !entity.CompatibleRectifiers.Any() ||
                    entity.CompatibleRectifiers.Contains(item.AmplitudeRectifier)) &&
                   (item.PhaseRectifier == null && !entity.PhaseCompatibleRectifiers.Any() ||
                    entity.PhaseCompatibleRectifiers.Contains(item.PhaseRectifier)) &&
                   (item.FrequencyRectifier == null && !entity.FrequencyCompatibleRectifiers.Any() ||
                    entity.FrequencyCompatibleRectifiers.Contains(item.FrequencyRectifier)) &&
                   entity.PhysicalQuantity.UnitsGroup.Equals(item.AmplitudeValue.Unit.UnitsGroup) &&
                   entity.PhasePhysicalQuantity.UnitsGroup.Equals(item.PhaseValue.Unit.UnitsGroup) &&
                   (item.FrequencyValue == null ||
                    entity.FrequencyPhysicalQuantity.UnitsGroup.Equals(item.FrequencyValue.Unit.UnitsGroup));
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            return 1024;
        }
    }
}
