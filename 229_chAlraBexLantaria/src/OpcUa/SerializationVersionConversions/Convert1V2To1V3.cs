/*
 * Upgrades the package's XML from version 1.2 to 1.3 by adding state entity data for the new alarm
 * and boolean state node types.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.OpcUa.Data.Quality;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.OpcUa.SerializationVersionConversions
{
    internal class Convert1V2To1V3() : GenericXmlUpgrade(OpcUaGlobalProvider.PackageId, new(1, 2), new(1, 3), DoUpdate)
    {
        private static XDocument DoUpdate(XDocument document)
        {
            // Both alarm state entity types, high-high and low-low, are added by their node type
            // names.
            StatesConfigurationNodesHelper.AddAlarmStateEntity(
                document,
                OpcUaConfigurationNodeTypeProvider.OpcUaAlarmHighHighBooleanStateEntity.ToString());
            
            StatesConfigurationNodesHelper.AddAlarmStateEntity(
                document,
                OpcUaConfigurationNodeTypeProvider.OpcUaAlarmLowLowBooleanStateEntity.ToString());

            // Boolean state entities go through the generic helper with one pair, StateDefinition
            // and a fixed GUID.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document,
                OpcUaConfigurationNodeTypeProvider.OpcUaBooleanStateEntity.ToString(),
                new List<(string, Guid)>
                {
                    ("StateDefinition", Guid.Parse("66F208A7-35FC-4FB7-A28D-CC6C4FA4F9CB"))
                });

            return document;
        }
    }
}
