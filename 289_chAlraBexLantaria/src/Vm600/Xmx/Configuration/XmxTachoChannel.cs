/*
 * Declares a concrete single channel for tacho inputs. It exposes the inherited input channel and
 * processing block through typed accessors that cast the base values. It reports the tacho channel
 * node type, and its Guid constructor serves the persistence factory.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
  [LocalizedDisplayName(typeof (global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), "XmxTachoChannel_ClassName")]
  public class XmxTachoChannel : XmxSingleChannel
  {
    /// <summary>
    /// The property array is empty, so only inherited single-channel properties are persisted.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxTachoChannel> PersistanceDefinition = new PersistedElementDefinition<XmxTachoChannel>("XmxTachoChannel", new IPropertyDefinition<XmxTachoChannel>[0], id => new XmxTachoChannel(id), XmxSingleChannel.PersistanceDefinition, null);

    public IXmxTachoInputChannel TachoInputChannel
    {
      get
      {
        // This is a plain cast: it returns null when no input is set and throws
        // InvalidCastException if the input set through the base is not an IXmxTachoInputChannel.
        return (IXmxTachoInputChannel) this.InputChannel;
      }
    }

    public XmxSpeedProcessingBlock SpeedProcessingBlock
    {
      get
      {
        // Like the input accessor, this returns null when there is no processing block and throws
        // if the block is not an XmxSpeedProcessingBlock.
        return (XmxSpeedProcessingBlock) this.ProcessingBlock;
      }
    }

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
        return XmxConfigurationNodeTypeProvider.XmxTachoChannel;
      }
    }

    public XmxTachoChannel()
    {
    }

    /// <summary>
    /// The persistence factory calls this constructor so that the reloaded channel gets the stored
    /// id.
    /// </summary>
    internal XmxTachoChannel(Guid id)
      : base(id)
    {
    }
  }
}
