/*
 * Wraps an integer constant as a graph node whose only bindable property is the constant's int
 * value, and names the integer pane type used to edit it.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;

internal class DmsXmsiIntegerConstantGraphNode : DmsXmsiConstantGraphNode<DmsXmsiIntegerConstant> {
    public DmsXmsiIntegerConstantGraphNode(DmsXmsiIntegerConstant configurationObject)
      : base(configurationObject) {
    }

    public override Type[] GetPaneTypes() {
        return new[] { typeof(DmsXmsiIntegerConstantPane) };
    }

    /// <summary>
    /// Calls the base first so the inherited properties stay registered, then adds Value.
    /// </summary>
    protected override void RegisterProperties() {
        base.RegisterProperties();
        RegisterProperty(new ValueProperty(this));
    }

    /// <summary>
    /// The getter and setter pass the int straight through to DmsXmsiIntegerConstant.Value. This
    /// class does no range checking of its own, so any int the binding supplies is handed to the
    /// constant.
    /// </summary>
    private sealed class ValueProperty :
      ConfiguratorGraphNodeBindableProperty<DmsXmsiIntegerConstant, int> {
        public ValueProperty(BaseConfiguratorGraphNode<DmsXmsiIntegerConstant>
          graphNode)
          : base(graphNode, StringTable.Get(45536)) {
        }

        protected override int GetValue(DmsXmsiIntegerConstant node) {
            return node.Value;
        }

        protected override void SetValue(DmsXmsiIntegerConstant node,
          int value) {
            node.Value = value;
        }
    }
}
