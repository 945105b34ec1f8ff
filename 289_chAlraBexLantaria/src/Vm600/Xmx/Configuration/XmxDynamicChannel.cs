using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
  [LocalizedDisplayName(typeof (global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), "XmxDynamicChannel_ClassName")]
  public class XmxDynamicChannel : XmxSingleChannel
  {
    public static readonly PersistedElementDefinition<XmxDynamicChannel> PersistanceDefinition = new PersistedElementDefinition<XmxDynamicChannel>("XmxDynamicChannel", new IPropertyDefinition<XmxDynamicChannel>[0], id => new XmxDynamicChannel(id), XmxSingleChannel.PersistanceDefinition, null);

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
        return XmxConfigurationNodeTypeProvider.XmxDynamicChannel;
      }
    }

    public XmxDynamicChannel()
    {
    }
    internal XmxDynamicChannel(Guid id)
      : base(id)
    {
    }
  }
}
