/*
 * Declares a concrete single channel that adds no persisted properties of its own. Its persistence
 * definition has an empty property array, a factory that rebuilds an instance from a stored Guid,
 * and XmxSingleChannel's definition as its parent, so the input channel is persisted through the
 * base. The node type it reports to the configuration tree is the quasi-static channel type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
  [LocalizedDisplayName(typeof (global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), "XmxQuasiStaticChannel_ClassName")]
  public class XmxQuasiStaticChannel : XmxSingleChannel
  {
    public static readonly PersistedElementDefinition<XmxQuasiStaticChannel> PersistanceDefinition = new PersistedElementDefinition<XmxQuasiStaticChannel>("XmxQuasiStaticChannel", new IPropertyDefinition<XmxQuasiStaticChannel>[0], id => new XmxQuasiStaticChannel(id), XmxSingleChannel.PersistanceDefinition, null);

    public override IElementDefinition ElementDefinition
    {
      get
      {
        return PersistanceDefinition;
      }
    }

    protected override ConfigurationNodeType NodeType
    {
      get
      {
        return XmxConfigurationNodeTypeProvider.XmxQuasiStaticChannel;
      }
    }

    public XmxQuasiStaticChannel()
    {
    }

    /// <summary>
    /// The persistence factory lambda calls this constructor and passes the stored id on to the
    /// base. The public constructor is for new instances.
    /// </summary>
    internal XmxQuasiStaticChannel(Guid id)
      : base(id)
    {
    }
  }
}
