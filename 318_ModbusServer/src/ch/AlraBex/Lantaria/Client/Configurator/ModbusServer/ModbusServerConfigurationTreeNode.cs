/*
 * Builds the configuration tree for a Modbus server eagerly, because each node fills in its
 * children from its constructor. A node first adds one leaf per scalar component of a static data
 * entity, then one node per child configuration node, and this recurses down the whole hierarchy.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    public class ModbusServerConfigurationTreeNode : ConfigurationTreeNode
    {
        // Standard constructor
        protected ModbusServerConfigurationTreeNode(
          ConfigurationTreeRootNode root,
          IConfigurationNode configurationNode,
          ConfigurationView configurationView)
        : base(root, configurationNode, configurationView)
        {
            // This runs inside the base constructor, so the fields of a derived class are not yet
            // assigned while the children are built.
            InitializeChildren(configurationView);
        }

        /// <summary>
        /// Initializes the child tree elements.
        /// </summary>
        private void InitializeChildren(ConfigurationView view)
        {
            // A missing node, or one hidden in this view, gets no children, which also stops the
            // recursion below it.
            if ((ConfigurationNode is not null) && (!ConfigurationNode.IsHidden(view)))
            {
                if (ConfigurationNode.Type.Is(ConfigurationNodeTypeProvider.StaticDataEntity))
                {
                    foreach (IScalarComponent scalarComponent in (ConfigurationNode as IStaticDataEntity).ScalarComponents)
                    { 
                        Children.Add(new ConfigurationTreeLeaf(Root, ConfigurationNode,
                                                               new ScalarComponentCommunicationInterfaceMappableItem(scalarComponent),
                                                               ConfigurationView));
                    }
                }

                // Copying into a list makes the loop run over a snapshot of the child nodes taken
                // before any child node is built.
                foreach (IConfigurationNode child in new List<IConfigurationNode>(GetChildConfigurationNodes(view)))
                {
                    Children.Add(new ModbusServerConfigurationTreeNode(Root, child, ConfigurationView));
                }
            }
        }
    }
}
