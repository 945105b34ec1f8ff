/*
 * Builds the children of a configuration tree node that stands for a DMS or XMSI communication
 * interface. InitializeChildren checks which interfaces and concrete types the wrapped
 * configuration node has, and for each match it adds either mappable leaves or nested child nodes.
 * Leaves go through AddChildLeaf, which skips hidden nodes and appends a ConfigurationTreeLeaf to
 * Children. Nested nodes go through the abstract AddChildNode, which subclasses supply. Children
 * are added in a fixed order: boolean entities, constant entities, logical functions, scalar
 * components, hardware constants and sign of life, and finally the remaining active children.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class DmsXmsiCommunicationInterfaceConfigurationTreeNode : ConfigurationTreeNode
    {
        protected DmsXmsiCommunicationInterfaceConfigurationTreeNode(ConfigurationTreeRootNode root, IConfigurationNode configurationNode, ConfigurationView configurationView)
            : base(root, configurationNode, configurationView)
        {
        }

        protected virtual void InitializeChildren(ConfigurationView view)
        {
            // A null node or a DmsXtranDeviceScalarDataEntity gets no children at all, not even
            // the generic ones from AddChildren.
            if ((ConfigurationNode != null) && !(ConfigurationNode is DmsXtranDeviceScalarDataEntity))
            {
                // Only active boolean entities become leaves, and each leaf is bound to this
                // node's own configuration node.
                if (ConfigurationNode is IBooleanEntityProvider provider)
                    foreach (var boolEnt in provider.BooleanEntities.Where(e => e.IsActive))
                        AddChildLeaf(new DmsBooleanEntityCommunicationInterfaceMappableItem(boolEnt), view);

                if (ConfigurationNode is IDmsConstantEntityProvider dmsConstantEntityProvider)
                    foreach (var constEnt in dmsConstantEntityProvider.ConstantEntities.Where(e => e.IsActive))
                        AddChildLeaf(new DmsXmsiConstantEntityCommunicationInterfaceMappableItem(constEnt), view);

                if (ConfigurationNode is IDmsModule dmsModule)
                {
                    foreach (var node in dmsModule.LogicalFunctions)
                    {
                        // Logical functions are filtered only by visibility in the given view, not
                        // by IsActive.
                        if (!node.IsHidden(view))
                            AddChildNode(node);
                    }
                }

                // Scalar components are added only when the node's type is DataEntity and it also
                // implements IDmsStaticDataEntity.
                if (ConfigurationNode.Type.Is(ConfigurationNodeTypeProvider.DataEntity))
                {
                    if (ConfigurationNode is IDmsStaticDataEntity staticDataEntity)
                        foreach (var comp in staticDataEntity.ScalarComponents)
                            AddChildLeaf(new DmsScalarComponentCommunicationInterfaceMappableItem(comp), view);
                }

                // This block is gated on the tree's View property, not on the view parameter,
                // while hiding is still tested against the parameter.
                if (ConfigurationNode is DmsXmsiModule && View.Equals(ConfigurationView.Hardware))
                {
                    foreach (var constant in ConfigurationNode.GetChildren().OfType<DmsXmsiConstant>())
                    {
                        switch (constant)
                        {
                            case IBooleanEntityProvider entityProvider:
                                // Only the first boolean entity of each constant is exposed, and
                                // First throws if the constant has none.
                                var entity = entityProvider.BooleanEntities.First();
                                // The leaf is bound to the constant rather than to the module, so
                                // the constant's own visibility decides whether it is shown.
                                AddChildLeaf(new DmsBooleanEntityCommunicationInterfaceMappableItem(entity), constant, view);
                                break;
                            case DmsXmsiIntegerConstant integerConstant:
                                AddChildLeaf(new DmsXmsiIntegerConstantCommunicationInterfaceMappableItem(integerConstant), constant, view);
                                break;
                            case DmsXmsiFloatConstant floatConstant:
                                AddChildLeaf(new DmsXmsiFloatConstantCommunicationInterfaceMappableItem(floatConstant), constant, view);
                                break;
                            // Any other kind of XMSI constant throws NotSupportedException, which
                            // stops the rest of initialization.
                            default:
                                throw new System.NotSupportedException();
                        }
                    }
                }

                if (ConfigurationNode is DmsXmsiPort && View.Equals(ConfigurationView.Hardware))
                    AddChildLeaf(new DmsXmsiSignOfLifeCommunicationInterfaceMappableItem(ConfigurationNode as DmsXmsiPort), view);

                // Generic children come last, after all the specialised leaves above.
                AddChildren(view);
            }
        }

        protected void AddChildren(ConfigurationView view)
        {
            // Takes active children as seen in the tree's ConfigurationView, copies them into a
            // list and iterates that fixed copy, and then filters out those hidden in the given
            // view.
            foreach (var child in new System.Collections.Generic.List<IConfigurationNode>(ConfigurationNode.GetChildren(ConfigurationView).Where(n => n.IsActive)))
            {
                if (!child.IsHidden(view))
                    AddChildNode(child);
            }
        }

        /// <summary>
        /// Adds nothing when the node is hidden in the given view, and the new leaf carries the
        /// tree's View rather than the parameter.
        /// </summary>
        protected void AddChildLeaf(ICommunicationInterfaceMappableItem item, IConfigurationNode configurationNode, ConfigurationView view)
        {
            if (!configurationNode.IsHidden(view))
            {
                var child = new ConfigurationTreeLeaf(Root, configurationNode, item, View);
                Children.Add(child);
            }
        }

        /// <summary>
        /// Shorthand that binds the leaf to this tree node's own configuration node.
        /// </summary>
        protected void AddChildLeaf(ICommunicationInterfaceMappableItem item, ConfigurationView view)
        {
            AddChildLeaf(item, ConfigurationNode, view);
        }

        protected abstract void AddChildNode(IConfigurationNode childNode);
    }
}
