/*
 * Represents a tree node that carries no measurement: it has no identifier, physical quantity,
 * unit or rectifier, and reading its value, initial value or properties raises
 * NotSupportedException. The node factory falls back to it for configuration nodes that no
 * registered factory supports. Because IsMeasurement is false, it is pruned when branches without
 * measurements are removed, unless it has measurement descendants.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    public class GenericOpcTreeNode : OpcTreeNode
    {
        public override string Identifier => null;
        public override bool IsMeasurement => false;
        public override PhysicalQuantity PhysicalQuantity => null;
        public override Unit Unit => null;
        public override Rectifier Rectifier => null;
        public override Rectifier PreferredRectifier => null;

        /// <summary>
        /// All other constructors chain here and pass null for a missing parent or published name.
        /// A null parent leaves the node as a root, and a null published name makes the tag name
        /// come from the configuration.
        /// </summary>
        protected internal GenericOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, string publishedName) : base(configuration, view, parent, publishedName)
        {
        }

        protected internal GenericOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent) : this(configuration, view, parent, null)
        {
        }

        protected internal GenericOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, string publishedName) : this(configuration, view, null, publishedName)
        {
        }

        protected internal GenericOpcTreeNode(IConfigurationNode configuration, ConfigurationView view) : this(configuration, view, null, null)
        {
        }

        public override object GetValue(ILantariaDataItem dataItem)
        {
            // Structural nodes have no value, so any caller must check IsMeasurement before asking
            // for one.
            throw new NotSupportedException();
        }

        public override object GetInitialValue()
        {
            throw new NotSupportedException();
        }

        public override object GetPropertyValue(int propertyId, ILantariaDataItem dataItem)
        {
            throw new NotSupportedException();
        }
    }
}
