/*
 * Tells the system tree to display only the HdaGateway node type. The list is one static array
 * shared by all instances and returned on every call.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Common.HdaGateway.SystemTreeNodeProvider
{
    public class HdaGatewaySystemTreeNodeProvider : ISystemTreeNodeProvider {
        private static readonly IEnumerable<ConfigurationNodeType> _displayedConfigurationNodeTypes = new[]
        {ConfigurationNodeTypeProvider.HdaGateway};

        #region ISystemTreeNodeProvider Members
        public IEnumerable<ConfigurationNodeType> GetDisplayedNodeTypes()
        {
            return _displayedConfigurationNodeTypes;
        }
        #endregion
    }

}
