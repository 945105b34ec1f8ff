using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway
{
    internal partial class CsvGatewayProcessingBlockNode
    {
        public CsvGatewayProcessingBlockNode(CsvGatewayProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            _scalarDataEntityNodes = new List<CsvGatewayScalarDataEntityTreeNode>();
            _vectorDataEntityNodes = new List<CsvGatewayVectorDataEntityTreeNode>();
            foreach (DataEntity dataEntity in graphNode.ConfigurationObject.Entities)
                CreateDataEntityTreeNode(dataEntity, factory);
        }
    }
}
