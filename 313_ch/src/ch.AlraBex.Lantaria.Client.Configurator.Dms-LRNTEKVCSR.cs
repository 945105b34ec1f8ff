/*
 * Common base for XMSI constant graph nodes, typed to the constant class it wraps. Each concrete
 * subclass must report the pane types that edit it.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;

internal abstract class DmsXmsiConstantGraphNode<E>
  : ConfigurationNodeGraphNode<E> where E
  : DmsXmsiConstant {
    public const String VALUE = "Value";

    protected DmsXmsiConstantGraphNode(E configurationObject)
      : base(configurationObject) {
    }

    public abstract Type[] GetPaneTypes();
}
