using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.OpcUa;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.SystemTreeNodeProvider
{
    public class OpcUaDeviceSystemTreeNodeProvider : ISystemTreeNodeProvider
    {
        private static readonly IEnumerable<ConfigurationNodeType> _displayedConfigurationNodeTypes = new[]
        {
            OpcUaConfigurationNodeTypeProvider.OpcUaDevice,
            OpcUaConfigurationNodeTypeProvider.OpcUaProcessingBlock,
            OpcUaConfigurationNodeTypeProvider.OpcUaStatesGroup
        };

        public IEnumerable<ConfigurationNodeType> GetDisplayedNodeTypes()
        {
            return _displayedConfigurationNodeTypes;
        }
    }
}
