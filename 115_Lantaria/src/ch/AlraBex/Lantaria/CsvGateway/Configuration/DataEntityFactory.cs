/*
 * Base for factories that build a gateway data entity from the reader's current CSV values, with a
 * helper that turns a rectifier family into one rectifier.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Linq;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public abstract class DataEntityFactory : IDataEntityFactory
    {
        public abstract CsvGatewayDataEntity CreateDateEntity(CsvGatewayConfigurationCsvReader reader);

        /// <summary>
        /// Returns null for a null or unknown family; otherwise returns the family's first
        /// qualifier found in the supported phase or non-phase lists, or null if none is found.
        /// </summary>
        protected Rectifier GetRectifierFromFamily(RectifierFamily rectifierFamily)
        {
            if (rectifierFamily == null || !Rectifier.TryGetQualifiersFromName(rectifierFamily.Name, out var supportedRectifiers))
            {
                return null;
            }

            return supportedRectifiers.FirstOrDefault(r => (GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Concat(GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers)).Contains(r));
        }
    }
}
