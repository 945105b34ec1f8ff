/*
 * Upgrades a CSV gateway configuration document from version 1.0 to 1.1 by adding alarm state
 * entities for three alarm groups.
 */
using System.Xml.Linq;
using StatesConfigurationNodesHelper = ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper.StatesConfigurationNodesHelper;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    class Convert1V0To1V1 : GenericXmlUpgrade
    {
        public Convert1V0To1V1()
            : base(CsvGatewayPackageGlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), DoUpdate)
        {
        }

        /// <summary>
        /// Returns the same document instance it was given, after handing it to the helper once per
        /// group: limit-state, then property, then resource.
        /// </summary>
        private static XDocument DoUpdate(XDocument document)
        {
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, CsvGatewayAlarmList.LimitStateRelated);
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, CsvGatewayAlarmList.PropertyRelated);
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, CsvGatewayAlarmList.ResourceRelated);

            return document;
        }
    }
}
