/*
 * Builds the sections of an MPC4G2 configuration response from a split device configuration.
 * Derived classes choose the command id and whether a timestamp is added. The constructor adds a
 * byte section holding the device configuration, the CymeDor configuration hash and the zipped
 * CymeDor configuration. It then adds a 32-bit section with the configuration id and the device
 * configuration length, and optionally a 64-bit section with the current time. The CymeDor hash is
 * also kept for callers.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Compression;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Xnp.Command.Responses
{
  /// <summary>
  /// Base class for MPC4G2 Commands
  /// </summary>
  internal abstract class Mpc4g2ConfigurationResponse : XnpMessage
  {
    /// <summary>
    /// The hash of CymeDorConfiguration
    /// </summary>
    public String CymeDorConfigurationHash { get; }

    /// <summary>
    /// The constructor
    /// </summary>
    /// <param name="deviceConfigurationInfo">The device and configuration info</param>
    /// <param name="addSignatureTimestamp">add the signature timestamp</param>
    /// <param name="commandResponseId">the CommandResponseId</param>
    protected Mpc4g2ConfigurationResponse(DeviceSplitConfigurationInfo deviceConfigurationInfo, bool addSignatureTimestamp,
        CommandId commandResponseId)
    {
      /// CommandResponse to be transmitted
      CommandResponseId = (UInt16)commandResponseId;
      StatusId = 0x0;

      /// Prepare data to be sent over the XNP Protocol
      /// Device configuration
      Byte[] deviceConfigurationBytes = deviceConfigurationInfo.DeviceConfiguration.Length > 0 
        ? GetBytesFromString(deviceConfigurationInfo.DeviceConfiguration) : Array.Empty<Byte>();

      /// Compress cymeDor configuration before sending
      Byte[] cymeDorConfigurationBytes = CompressionUtil.Zip(deviceConfigurationInfo.CymedorConfiguration);
      // The configuration id is read from the device configuration string itself, not from its
      // encoded bytes.
      Mpc4g2SerializationHelper.GetDeviceConfigurationInformation(deviceConfigurationInfo.DeviceConfiguration, out UInt32 deviceConfigurationid);
      Mpc4g2SerializationHelper.GetCymeDorConfigurationInformation(deviceConfigurationInfo.CymedorConfiguration, out String cymeDorConfigurationHash);
      CymeDorConfigurationHash = cymeDorConfigurationHash;
      Byte[] cymeDorConfigurationHashBytes = GetBytesFromString(cymeDorConfigurationHash, false);
      // The byte section is laid out as device configuration, then hash, then compressed CymeDor
      // data. Only the device configuration length is stored, in the next section, so that length
      // marks where the hash begins.
      Byte[] data = Enumerable.Concat(Enumerable.Concat(deviceConfigurationBytes, cymeDorConfigurationHashBytes), cymeDorConfigurationBytes).ToArray();

      Sections.Add(new XnpSection(XnpWordSize.Word8, data));
     
      /// ConfigurationId
      /// Device configuration length
      Byte[] configIdSection = new Byte[8];
      // Bytes 0–3 hold the configuration id and bytes 4–7 hold the device configuration byte
      // count, both in machine byte order. For example, an empty device configuration stores a
      // count of 0.
      int sectionOffset = 0;
      BitConverter.GetBytes(deviceConfigurationid).CopyTo(configIdSection, sectionOffset);
      sectionOffset += 4;
      BitConverter.GetBytes(deviceConfigurationBytes.Length).CopyTo(configIdSection, sectionOffset);
     
      Sections.Add(new XnpSection(XnpWordSize.Word32, configIdSection));
      if (addSignatureTimestamp)
      {
        sectionOffset = 0;
        /// Now
        Byte[] now = new Byte[8];
        // The time comes from LantariaEnvironment.Instance.Now, not directly from the system
        // clock.
        XnpDateTime nowAsXnpDateTime = new XnpDateTime(LantariaEnvironment.Instance.Now);
        // Seconds since 1970 are written at offset 0 and the nanosecond part at offset 4 of the
        // 8-byte buffer.
        BitConverter.GetBytes(nowAsXnpDateTime.SecondsSince1970).CopyTo(now, sectionOffset);
        sectionOffset += 4;
        BitConverter.GetBytes(nowAsXnpDateTime.NanoSeconds).CopyTo(now, sectionOffset);

        Sections.Add(new XnpSection(XnpWordSize.Word64, now));

      }
    }
  }
} 
