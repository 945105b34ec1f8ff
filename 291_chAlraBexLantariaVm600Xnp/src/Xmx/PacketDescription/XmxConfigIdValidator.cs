using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription
{
  /// <summary>
  /// This class helps to verify the compliance of a given xml configuration for XMX configurations
  /// The xml configuration is normally issued from the XmxCompleteConfiguration class.
  /// This class validates that the given xml configuration contains a valid ConfigId on top and
  /// in the DataConfigId of the Dynamic Data.
  /// </summary>
  public abstract class XmxConfigIdValidator : XmxPacketDescriptionValidator
  {
    #region DATA MEMBERS

    /// <summary>
    /// The element containing the DataConfigId
    /// </summary>
    private const String DATA_CONFIG_ID = "DataConfigId";

    /// <summary>
    /// The element containing the configuration id of the packet description
    /// </summary>
    private const String PACKET_DESCRIPTION_ID = "DescConfigId";

    /// <summary>
    /// The version of the XmxCompleteConfiguration.
    /// ConfigId in the XML document defines the version of the configuration.
    /// </summary>
    private Int32? m_version;

    /// <summary>
    /// Not nullable since configs should have a data config id
    /// </summary>
    private ValueElement m_dataConfigIdValueElement;

    #endregion DATA MEMBERS

    #region METHODS

    /// <summary>
    /// Initialize the validator
    /// </summary>
    public override void Initialize(String packetDescription)
    {
      base.Initialize(packetDescription);

      // ConfigId has to be a single immediate element holding a decimal integer; if it is missing
      // or not numeric, initialization stops with an InvalidVersionException.
      if (!Int32.TryParse(Parser.GetSingleImmediateValueElement("ConfigId").Value, out Int32 version))
      {
        throw new InvalidVersionException("Cannot find the Signature beggining version from the packet description");
      }

      // The first Initialize fixes the version. Later packet descriptions must carry the same
      // ConfigId, or the call throws before any state changes.
      if (m_version.HasValue && m_version != version)
      {
        throw new InvalidVersionException($"The Signature beggining version of this expected configuration must be: {m_version.Value}. " +
                                          $"The new one defined in the packet description is: {version}. " +
                                          "Please, eventually update the corresponding validator.");
      }

      // Version and DataConfigId location are only stored after both checks pass.
      m_version = version;
      m_dataConfigIdValueElement = Parser.GetSingleValueElement(DATA_CONFIG_ID);
    }

    /// <summary>
    /// Check if the dataConfigId match the config we expect to have.
    /// </summary>
    /// <param name="sectionCollection">The section collection extracted from the XNP message</param>
    protected void CheckDataConfigId(XnpSectionCollection sectionCollection)
    {
      // The DataConfigId is read as 4 bytes at the element's offset in the section its descriptor
      // names.
      UInt32 dataConfigId;

      // A bad section index or an offset too close to the end of the data shows up as an
      // InvalidVersionException, not as a range error.
      try
      {
        dataConfigId = BitConverter.ToUInt32(sectionCollection[m_dataConfigIdValueElement.Section].Data, m_dataConfigIdValueElement.DataSizeOffset);
      }
      catch
      {
        throw new InvalidVersionException("Cannot get the dataConfigId from the sections.");
      }

      // The signed version is compared with the unsigned id. Before Initialize has set a version,
      // any id is accepted.
      if (m_version.HasValue && m_version != dataConfigId)
      {
        throw new InvalidVersionException($"The DataConfigId of this expected configuration must be: {m_version.Value}. " +
                                          $"The new one extracted from the sections is: {dataConfigId}. " +
                                          "Please, eventually update the corresponding validator.");
      }
    }

    #endregion METHODS
  }
}
