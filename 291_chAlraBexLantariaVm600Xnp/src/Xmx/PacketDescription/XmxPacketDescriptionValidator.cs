using System;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription
{
  /// <summary>
  /// Base class for the validators of a packet description.
  /// </summary>
  public abstract class XmxPacketDescriptionValidator
  {
    #region PROPERTIES

    /// <summary>
    /// The name of the validator
    /// </summary>
    public abstract String Name { get; }

    /// <summary>
    /// The parser of the packet description
    /// </summary>
    public XnpXmx16GenericDataParser Parser { get; private set; }

    #endregion PROPERTIES

    #region METHODS

    /// <summary>
    /// Initialize the validator
    /// </summary>
    public virtual void Initialize(String packetDescription)
    {
      // Each call builds a new parser, so anything parsed by an earlier Initialize is replaced.
      Parser = new XnpXmx16GenericDataParser(packetDescription);
      // Configuration checks run here, so subclasses that call base first can rely on a checked
      // parser.
      Parser.ValidateConfiguration();
    }

    #endregion METHODS
  }
}
