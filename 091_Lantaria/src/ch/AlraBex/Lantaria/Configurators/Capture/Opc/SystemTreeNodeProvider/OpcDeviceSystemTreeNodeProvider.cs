using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.SystemTreeNodeProvider
{
    public class OpcDeviceSystemTreeNodeProvider : ISystemTreeNodeProvider
    {
        private static readonly IEnumerable<ConfigurationNodeType> _displayedConfigurationNodeTypes = new[]
        {
            OpcConfigurationNodeTypeProvider.OpcDevice,
            OpcConfigurationNodeTypeProvider.OpcProcessingBlock
        };

        public IEnumerable<ConfigurationNodeType> GetDisplayedNodeTypes()
        {
            return _displayedConfigurationNodeTypes;
        }
    }
}
