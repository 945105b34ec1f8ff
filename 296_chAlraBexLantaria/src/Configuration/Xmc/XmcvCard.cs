/*
 * Defines the XMCV card as an XmcCard subclass with no persisted properties of its own. It ties
 * itself to the XmcvCard node type and to the XMCV device type from XmcGlobalProvider.
 */
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Xmc;
/// <summary>
/// class XmcvCard
/// </summary>
public class XmcvCard : 
#nullable disable
XmcCard
{
  /// <summary>
  /// The persistence definition lists no properties, chains to XmcCard.PersistanceDefinition as its
  /// parent, and recreates instances through the Guid constructor.
  /// </summary>
  public static readonly PersistedElementDefinition<XmcvCard> PersistanceDefinition = new PersistedElementDefinition<XmcvCard>(nameof (XmcvCard), new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmcvCard>[0], id => new XmcvCard(id), XmcCard.PersistanceDefinition, null);

  public XmcvCard()
  {
  }

  /// <summary>
  /// Protected rather than private, so derived types can also pass an id through to XmcCard, as the
  /// factory lambda above does.
  /// </summary>
  protected XmcvCard(Guid id)
    : base(id)
  {
  }

  /// <summary>Returns the type of node</summary>
  /// <value>type of node</value>
  protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcvCard;

  public override IElementDefinition ElementDefinition => PersistanceDefinition;

  public override DeviceType DeviceType => XmcGlobalProvider.XmcvDeviceType;
}
