/*
 * Abstract base for channels that are bound to a single input channel. The input is kept in the
 * GetValue/SetValue property store under "InputChannel" and is persisted as an object reference on
 * top of XmxChannel's definition. It is exposed both as IXmxInputChannel and through
 * ISingleChannel. The child list holds the input and the processing block when each is set. A
 * change of input raises collection-change events, so the tree drops the old child and adds the
 * new one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
  [LocalizedDisplayName(typeof (global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), "XmxSingleChannel_ClassName")]
  public abstract class XmxSingleChannel : XmxChannel, ISingleChannel, IChannel
  {
    /// <summary>
    /// The name "InputChannel" must match the key used by GetValue/SetValue and the check in
    /// HandleAfterNewValueSet. Renaming only one of them breaks loading or change notification.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxSingleChannel> PersistanceDefinition = new PersistedElementDefinition<XmxSingleChannel>("XmxSingleChannel", new IPropertyDefinition<XmxSingleChannel>[1]
    {
       new Lantaria.Persistance.Definitions.ObjectDefinition<XmxSingleChannel, IXmxInputChannel>("InputChannel",  module => module.InputChannel,  (channel, inputChannel) => channel.InputChannel = inputChannel, true)
    }, XmxChannel.PersistanceDefinition, null);

    /// <summary>
    /// The input to which the single channel is applied.
    /// </summary>
    public IXmxInputChannel InputChannel
    {
      get
      {
        return this.GetValue<IXmxInputChannel>("InputChannel");
      }
      set
      {
        this.SetValue<IXmxInputChannel>(value, "InputChannel");
      }
    }

    /// <summary>
    /// The input to which the single channel is applied.
    /// </summary>
    IInputChannel ISingleChannel.InputChannel
    {
      get
      {
        return InputChannel;
      }
      set
      {
        // A value that is not an IXmxInputChannel makes this cast throw InvalidCastException,
        // while null passes through and clears the input.
        this.InputChannel = (IXmxInputChannel) value;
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
        return XmxConfigurationNodeTypeProvider.XmxSingleChannel;
      }
    }

    protected XmxSingleChannel()
    {
    }

    protected XmxSingleChannel(Guid id)
      : base(id)
    {
    }

    public override bool IsUsingInputChannel(XmxInputChannel inputChannel)
    {
      // Checking for null first makes a channel without an input report false instead of throwing.
      return this.InputChannel != null && this.InputChannel.Equals(inputChannel);
    }

    /// <summary>
    /// The input is added before the processing block, and absent ones are skipped, so this adds
    /// zero, one or two children.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
      if (this.InputChannel != null)
        children.Add(InputChannel);
      if (this.ProcessingBlock == null)
        return;
      children.Add(ProcessingBlock);
    }

    protected override void HandleAfterNewValueSet<TV>(
      string propertyName,
      TV previousValue,
      TV newValue)
    {
      // The base handling runs for every property, while the child notifications below apply only
      // to InputChannel.
      base.HandleAfterNewValueSet<TV>(propertyName, previousValue, newValue);
      if (!(propertyName == "InputChannel"))
        return;
      // Remove is raised for the old input even when the new value is null. Clearing the input
      // therefore produces only a Remove, and going from null to A produces only Add(A).
      if (previousValue != null)
        this.NotifyChildrenCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, previousValue));
      if (newValue == null)
        return;
      // This step runs only when a new input is set, and it comes before the Add event. Replacing
      // A with B gives Remove(A), this call, then Add(B).
      this.HandleParentChainChanged();
      this.NotifyChildrenCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newValue));
    }
  }
}
