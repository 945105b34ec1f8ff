/*
 * Defines the XMCC card as an XmcCard subclass with no persisted properties of its own. It ties
 * itself to the XmccCard node type and to the XMCC device type from XmcGlobalProvider.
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
/// class XmccCard
/// </summary>
public class XmccCard : 
#nullable disable
XmcCard
{
  /// <summary>
  /// The persistence definition lists no properties, chains to XmcCard.PersistanceDefinition as its
  /// parent, and recreates instances through the private Guid constructor.
  /// </summary>
  public static readonly PersistedElementDefinition<XmccCard> PersistanceDefinition = new PersistedElementDefinition<XmccCard>(nameof (XmccCard), new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmccCard>[0], id => new XmccCard(id), XmcCard.PersistanceDefinition, null);

  public XmccCard()
  {
  }

  /// <summary>
  /// Being private, this constructor can only be called from inside this class, such as by the
  /// factory lambda above, to build a card with a given id.
  /// </summary>
  private XmccCard(Guid id)
    : base(id)
  {
  }

  /// <summary>Returns the type of node</summary>
  /// <value>type of node</value>
  protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmccCard;

  public override IElementDefinition ElementDefinition => PersistanceDefinition;

  public override DeviceType DeviceType => XmcGlobalProvider.XmccDeviceType;
}
