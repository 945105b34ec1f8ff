using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
  /// <summary>
  /// The XMCvs special compared to the XMCv is that some properties are different in ranges and available units.
  ///  <see cref="XmcvCard.PhaseReference" />, <see cref="XmcvCard.InputGap" />, <see cref="XmcvCard.InputNotOkDelay" />,
  ///  <see cref="XmcvCard.NotOkDelay" />
  /// </summary>
  public class XmcvsCard : XmcvCard
  {

    /// <summary>
    /// The base XmcvCard definition is passed in, so this card persists everything XmcvCard
    /// persists under its own element name. The factory uses the private Guid constructor so that
    /// loaded cards keep their stored identifier rather than getting a new one.
    /// </summary>
    public static readonly PersistedElementDefinition<XmcvsCard> PersistanceDefinition = new PersistedElementDefinition<XmcvsCard>(nameof(XmcvsCard), id => new XmcvsCard(id), XmcvCard.PersistanceDefinition);

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcvsCard;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => XmcvsCard.PersistanceDefinition;

    /// <inheritdoc />
    public override DeviceType DeviceType => XmcGlobalProvider.XmcvsDeviceType;

    /// <summary>
    /// Standard constructor.
    /// Usually used by persistence operation.
    /// </summary>
    public XmcvsCard() { }

    /// <summary>
    /// Internal constructor to be used by the factory delegate.
    /// </summary>
    /// <param name="id">The persisted identifier.</param>
    private XmcvsCard(Guid id) : base(id) { }
  }
} 
