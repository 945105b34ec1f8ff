/*
 * Wraps a floating-point constant as a graph node with three bindable properties: its value as a
 * PhysicalValue, its physical quantity and its preferred rectifier. Each property is a small
 * nested class whose getter and setter go straight to the matching member of the configuration
 * object, so an edit made through a binding changes the constant itself. The node also names the
 * pane type used to edit it.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;

internal class DmsXmsiFloatConstantGraphNode : DmsXmsiConstantGraphNode<DmsXmsiFloatConstant> {
    /// <summary>
    /// These strings equal the names of the configuration object's members PreferredRectifier and
    /// PhysicalQuantity, so they can refer to those members by name.
    /// </summary>
    public const String RECTIFIER = "PreferredRectifier";
    public const String PHYSICAL_QUANTITY = "PhysicalQuantity";

    public DmsXmsiFloatConstantGraphNode(DmsXmsiFloatConstant configurationObject)
      : base(configurationObject) {
    }

    public override Type[] GetPaneTypes() {
        return new[] { typeof(DmsXmsiFloatConstantPane) };
    }

    /// <summary>
    /// The base properties are registered before the three added here, which follow in the order
    /// value, quantity, rectifier.
    /// </summary>
    protected override void RegisterProperties() {
        base.RegisterProperties();
        RegisterProperty(new ValueProperty(this));
        RegisterProperty(new PhysicalQuantityProperty(this));
        RegisterProperty(new RectifierProperty(this));
    }

    private sealed class ValueProperty :
      ConfiguratorGraphNodeBindableProperty<DmsXmsiFloatConstant,
        PhysicalValue> {
        public ValueProperty(BaseConfiguratorGraphNode<DmsXmsiFloatConstant>
          graphNode)
          : base(graphNode, StringTable.Get(45489)) {
        }

        protected override PhysicalValue GetValue(DmsXmsiFloatConstant node) {
            return node.Value;
        }

        protected override void SetValue(DmsXmsiFloatConstant node,
          PhysicalValue value) {
            node.Value = value;
        }
    }

    private sealed class PhysicalQuantityProperty :
      ConfiguratorGraphNodeBindableProperty<DmsXmsiFloatConstant,
        PhysicalQuantity> {
        public PhysicalQuantityProperty(BaseConfiguratorGraphNode<DmsXmsiFloatConstant>
          graphNode)
          : base(graphNode, StringTable.Get(45452)) {
        }

        protected override PhysicalQuantity GetValue(DmsXmsiFloatConstant node) {
            return node.PhysicalQuantity;
        }

        protected override void SetValue(DmsXmsiFloatConstant node,
          PhysicalQuantity value) {
            node.PhysicalQuantity = value;
        }
    }

    /// <summary>
    /// Follows the same pattern as the other two properties, bound to PreferredRectifier of type
    /// Rectifier.
    /// </summary>
    private sealed class RectifierProperty :
      ConfiguratorGraphNodeBindableProperty<DmsXmsiFloatConstant, Rectifier> {
        public RectifierProperty(BaseConfiguratorGraphNode<DmsXmsiFloatConstant>
          graphNode)
          : base(graphNode, StringTable.Get(45565)) {
        }

        protected override Rectifier GetValue(DmsXmsiFloatConstant node) {
            return node.PreferredRectifier;
        }

        protected override void SetValue(DmsXmsiFloatConstant node,
          Rectifier value) {
            node.PreferredRectifier = value;
        }
    }
}
