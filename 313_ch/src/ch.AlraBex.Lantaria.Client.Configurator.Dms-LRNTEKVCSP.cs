/*
 * Wraps a boolean constant from the configuration as a graph node. The node points the editor at
 * its boolean pane type and exposes the constant's value as one bindable property.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;

internal class DmsXmsiBooleanConstantGraphNode : DmsXmsiConstantGraphNode<DmsXmsiBooleanConstant> {
    public DmsXmsiBooleanConstantGraphNode(DmsXmsiBooleanConstant configurationObject)
      : base(configurationObject) {
    }

    public override Type[] GetPaneTypes() {
        return new[] { typeof(DmsXmsiBooleanConstantPane) };
    }

    /// <summary>
    /// Registers the inherited properties first and then adds Value, so the node carries both sets.
    /// </summary>
    protected override void RegisterProperties() {
        base.RegisterProperties();
        RegisterProperty(new ValueProperty(this));
    }

    /// <summary>
    /// Reads and writes DmsXmsiBooleanConstant.Value directly, with no conversion or checks in this
    /// class, under a label taken from the string table.
    /// </summary>
    private sealed class ValueProperty :
      ConfiguratorGraphNodeBindableProperty<DmsXmsiBooleanConstant, bool> {
        public ValueProperty(BaseConfiguratorGraphNode<DmsXmsiBooleanConstant>
          graphNode)
          : base(graphNode, StringTable.Get(45499)) {
        }

        protected override bool GetValue(DmsXmsiBooleanConstant node) {
            return node.Value;
        }

        protected override void SetValue(DmsXmsiBooleanConstant node,
          bool value) {
            node.Value = value;
        }
    }
}
