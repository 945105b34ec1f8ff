/*
 * Removes machine components that have no data entities from a node list in place, leaving all
 * other node types untouched.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    public static class MachineryHelper
    {
        public static void RemoveMachineComponentsWithoutMeasurement(List<IConfigurationNode> configurationNodes)
        {
            // ToList collects the matches first, so the source list is not modified while it is
            // being enumerated.
            configurationNodes.OfType<MachineComponent>()
                              .Where(c => !c.GetDataEntities().Any())
                              .ToList()
                              .ForEach(c => configurationNodes.Remove(c));
        }
    }
}
