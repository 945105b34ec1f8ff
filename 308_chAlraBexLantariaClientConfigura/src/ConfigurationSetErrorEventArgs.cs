/*
 * Carries a set of configuration results, together with a DoRollback flag that a handler can set.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    public class ConfigurationSetErrorEventArgs : EventArgs<IEnumerable<ConfigurationResult>>
    {
        public bool DoRollback { get; set; }

        public ConfigurationSetErrorEventArgs(IEnumerable<ConfigurationResult> data)
            : base(data)
        {
        }
    }
}
