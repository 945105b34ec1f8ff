using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    /// <summary>
    /// The base <see cref="ConfigurationTreeNode"/> type, all fieldbus related tree nodes inherited from.
    /// </summary>
    public abstract class DmsXmsiFieldbusConfigurationTreeNode : ConfigurationTreeNode
    {
        /// <summary>
        /// Adds a child node for the given configuration node.
        /// </summary>
        /// <param name="childNode">The child configuration node</param>
        protected abstract void AddChildNode(IConfigurationNode childNode);

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXmsiFieldbusConfigurationTreeNode"/> class.
        /// </summary>
        /// <param name="configurationNode">The LANTARIA configuration object the node should represent.</param>
        /// <param name="root">The root node of the configuration tree control.</param>
        protected DmsXmsiFieldbusConfigurationTreeNode(ConfigurationTreeRootNode root, IConfigurationNode configurationNode, ConfigurationView configurationView) : base(root, configurationNode, configurationView)
        {

        }

        /// <summary>
        /// Gets all child elements or pins which supports mapping and of which the node is holding the whole data.
        /// </summary>
        protected override void InitializeChildren(ConfigurationView view)
        {
            // A node without a configuration object gets no children at all.
            if (ConfigurationNode != null)
            {
                // DmsXtranDeviceScalarDataEntities or their derivated types must not be added to the View as they are represented when init DmsXtranDevice
                if (ConfigurationNode is DmsXtranDeviceScalarDataEntity)
                {
                    // Returning here also skips AddChildren, so none of this entity's children
                    // appear under it either.
                    return;
                }

                // if the node is a boolean entity provider
                {
                    if (ConfigurationNode is IBooleanEntityProvider booleanEntityProvider)
                    {
                        // act on each boolean entity
                        foreach (var entity in booleanEntityProvider.BooleanEntities.Where(e => e.IsActive))
                        {
                            this.AddChildLeaf(new DmsBooleanEntityFieldBusMappableItem(entity), view);
                        }
                    }
                }

                // if node is constant entity provider
                {
                    if (ConfigurationNode is IDmsConstantEntityProvider entityProvider)
                    {
                        // act on each constant entity
                        foreach (var entity in entityProvider.ConstantEntities.Where(e => e.IsActive))
                        {
                            // add the leaf
                            AddChildLeaf(new DmsXmsiConstantEntityFieldBusMappableItem(entity), view);
                        }
                    }
                }

                // If the node is a module, add its channels
                {
                    if (ConfigurationNode is IDmsModule dmsModule)
                    {
                        foreach (var channel in dmsModule.LogicalFunctions)
                        {
                            // Hidden channels are skipped here, before AddChildNode is called.
                            if (!channel.IsHidden(view))
                            {
                                this.AddChildNode(channel);
                            }
                        }
                    }
                }

                // Static data entity
                if (ConfigurationNode.Type.Is(ConfigurationNodeTypeProvider.DataEntity))
                {
                    if (ConfigurationNode is IDmsStaticDataEntity scope)
                    {
                        foreach (var scalarComponent in scope.ScalarComponents)
                        {
                            this.AddChildLeaf(new DmsScalarComponentFieldbusMappableItem(scalarComponent), view);
                        }
                    }
                }

                // Go hunting for XMSi constants
                if (ConfigurationNode is DmsXmsiModule && View.Equals(ConfigurationView.Hardware))
                {
                    foreach (var c in this.ConfigurationNode.GetChildren().OfType<DmsXmsiConstant>())
                    {
                        switch (c)
                        {
                            // Cases are tried in order, so a constant that provides boolean
                            // entities is shown as boolean even if it is also an integer or float
                            // constant.
                            case IBooleanEntityProvider provider:
                            {
                                // Only the first boolean entity of a constant gets a leaf. First
                                // throws if the provider has none.
                                var e = provider.BooleanEntities.First();
                                // The leaf is tied to the constant rather than to this module, so
                                // the constant's own hidden state decides whether it is shown.
                                this.AddChildLeaf(new DmsBooleanEntityFieldBusMappableItem(e), c, view);
                                break;
                            }
                            case DmsXmsiIntegerConstant cc:
                            {
                                this.AddChildLeaf(new DmsXmsiIntegerConstantFieldbusMappableItem(cc), c, view);
                                break;
                            }
                            case DmsXmsiFloatConstant cc:
                            {
                                this.AddChildLeaf(new DmsXmsiFloatConstantFieldbusMappableItem(cc), c, view);
                                break;
                            }
                            default:
                                // Any other kind of XMSi constant aborts building the children of
                                // this node.
                                throw new NotSupportedException();
                        }
                    }
                }

                // Go hunting for XMSi output ports
                if (ConfigurationNode is DmsXmsiPort && View.Equals(ConfigurationView.Hardware))
                {
                    this.AddChildLeaf(new DmsXmsiSignOfLifeFieldbusMappableItem(ConfigurationNode as DmsXmsiPort), view);
                }

                // Child nodes come after all leaves, so leaves are listed first in Children.
                this.AddChildren(view);
            }
        }

        protected void AddChildren(ConfigurationView view)
        {
            // Children are queried with the node's own ConfigurationView, while hidden checks use
            // the view argument. Inactive children are dropped before the hidden check.
            foreach (var childNode in new List<IConfigurationNode>(this.ConfigurationNode.GetChildren(ConfigurationView).Where(n => n.IsActive)))
            {
                if (!childNode.IsHidden(view))
                {
                    this.AddChildNode(childNode);
                }
            }
        }

        protected void AddChildLeaf(IFieldbusMappableItem item, IConfigurationNode configurationNode, ConfigurationView view)
        {
            // The hidden check applies to the configuration node passed in, which may differ from
            // this node's own.
            if (configurationNode.IsHidden(view))
            {
                return;
            }

            {
                // The leaf gets this node's View, not the view argument.
                var child = new ConfigurationTreeLeaf(this.Root, configurationNode, item, View);
                this.Children.Add(child);
            }
        }

        protected void AddChildLeaf(IFieldbusMappableItem item, ConfigurationView view)
        {
            // The leaf belongs to this node's configuration object, so it is hidden whenever that
            // object is hidden in the view.
            this.AddChildLeaf(item, this.ConfigurationNode, view);
        }
    }
}
