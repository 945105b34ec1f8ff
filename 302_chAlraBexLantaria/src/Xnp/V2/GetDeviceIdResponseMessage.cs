using System;


namespace ch.AlraBex.Lantaria.Xnp.V2
{
  public class GetDeviceIdResponseMessage : XnpMessage
  {
    private uint _deviceId;

    /// <summary>
    /// Readable only when the status is 1. Otherwise the getter throws InvalidOperationException.
    /// </summary>
    public uint DeviceId
    {
      get
      {
        if (StatusId == 1)
        {
          return _deviceId;
        }
        throw new InvalidOperationException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(14970));
      }
      private set { _deviceId = value; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="hasMoreFragment">Flag indicating if more fragments will be following.</param>
    /// <param name="statusId">value of the status sent by the device.</param>
    /// <param name="sectionCollection">The sections containing the body of the response.</param>
    public GetDeviceIdResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
      HasMoreFragment = hasMoreFragment;
      StatusId = statusId;
      Sections = sectionCollection;
      this.CommandResponseId = GetDeviceId.COMMAND_ID;

      // On success the ID is taken from the first 4 bytes of the Word32 section. BitConverter uses
      // the machine's byte order. If that section is absent, the ID stays 0.
      if (StatusId == 1)
      {
        if (Sections.Contains(XnpWordSize.Word32))
        {
          byte[] data = Sections[XnpWordSize.Word32].Data;
          _deviceId = BitConverter.ToUInt32(data, 0);
        }
      }
    }

    /// <summary>
    /// Creating a ready to use response message.
    /// </summary>
    /// <param name="hasMoreFragment">Flag indicating if more fragments will be following.</param>
    /// <param name="statusId">value of the status sent by the device.</param>
    /// <param name="sectionCollection">The sections containing the body of the response.</param>
    /// <returns>
    /// The ready to use response message.
    /// </returns>
    public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
      return new GetDeviceIdResponseMessage(hasMoreFragment, statusId, sectionCollection);
    }
  }
}
