using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.SystemTreeNodeProvider
{
    public class Vm600SystemTreeNodeProvider : ISystemTreeNodeProvider
    {
        private static readonly IEnumerable<ConfigurationNodeType> _displayedConfigurationNodeTypes = new[]
        {
            ConfigurationNodeTypeProvider.Rack6U,
            ConfigurationNodeTypeProvider.Rack1U
        };

        public IEnumerable<ConfigurationNodeType> GetDisplayedNodeTypes()
        {
            return _displayedConfigurationNodeTypes;
        }
    }
}
