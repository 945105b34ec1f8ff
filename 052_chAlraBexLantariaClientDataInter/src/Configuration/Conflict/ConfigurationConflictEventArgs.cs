/*
 * Event data listing candidate configurations. The list is fixed at construction, while the
 * settable Handled and ConfigurationMetadata let a receiver report whether it acted and which
 * entry it picked.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict
{
   public class ConfigurationConflictEventArgs:EventArgs
    {
        public IEnumerable<ConfigurationMetadata> ConfigurationInformationList { get; }
        public bool Handled { get; set; }
        public ConfigurationMetadata ConfigurationMetadata { get; set; }

        public ConfigurationConflictEventArgs(IEnumerable<ConfigurationMetadata> configurationInformationList)
        {
            ConfigurationInformationList = configurationInformationList;
        }
    }
}
