namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Compression;
    using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;

    /// <summary>
    /// Implementation of the set configuration extended request.
    /// </summary>
    public class SetConfigurationExtendedRequestXmc16Message : Xmc16Message
    {
        /// <summary>
        /// Initializes a new instance of the SetConfigurationExtendedRequestXmc16Message class.
        /// </summary>
        /// <param name="deviceConfigurationInfo">Object gathering the device configuration, the 
        /// compressed cymedor configuration and the cymedor configuration hash.</param>
        public SetConfigurationExtendedRequestXmc16Message(DeviceSplitConfigurationInfo deviceConfigurationInfo)
        {
            // 12294 is the command id the response factory maps to
            // SetConfigurationExtendedResponseXmc16Message, so request and response must keep the
            // same value.
            CommandResponseId = 12294;
            StatusId = 0;

            // A null or empty device configuration sends no bytes for it and is flagged below by a
            // size of -1 instead of 0.
            var hasDeviceConfiguration = !string.IsNullOrEmpty(deviceConfigurationInfo.DeviceConfiguration);
            var deviceConfigurationBytes = hasDeviceConfiguration
                ? GetBytesFromString(deviceConfigurationInfo.DeviceConfiguration, true)
                : Array.Empty<byte>();
            // The cymedor configuration is always zipped, even when it is empty, so its size
            // comes from the compressed bytes and not from the source string.
            var compressedCymedorConfigBytes = CompressionUtil.Zip(deviceConfigurationInfo.CymedorConfiguration);
            var cymedorConfigurationHashBytes = GetBytesFromString(deviceConfigurationInfo.CymedorConfigurationHash, false);

            // Add section to configuration
            var splitConfigBytes = deviceConfigurationBytes
                .Concat(compressedCymedorConfigBytes)
                .Concat(cymedorConfigurationHashBytes)
                .ToArray();
            // The three parts go into one Word8 section in this fixed order: device configuration,
            // compressed cymedor configuration, hash. The receiver splits them using the sizes
            // in the Word32 section.
            this.Sections.Add(new XnpSection(XnpWordSize.Word8, splitConfigBytes));

            // Add split configuration sizes
            var splitConfigSizes = new byte[4 * 4];
            // The layout is four little-endian-on-host ints: part count (3), device configuration
            // size or -1, compressed size, hash size. For example 3, -1, 120, 32 means no device
            // configuration.
            var destinationIndex = 0;
            BitConverter.GetBytes(3).CopyTo(splitConfigSizes, destinationIndex);
            destinationIndex += sizeof(int);
            // The -1 tells "no device configuration" apart from a zero-length one; the
            // concatenated data is the same in both cases.
            var deviceConfigurationHexStringSize = hasDeviceConfiguration ? deviceConfigurationBytes.Length : -1;
            BitConverter.GetBytes(deviceConfigurationHexStringSize).CopyTo(splitConfigSizes, destinationIndex);
            destinationIndex += sizeof(int);
            var compressedCymedorConfigSize = compressedCymedorConfigBytes.Length;
            BitConverter.GetBytes(compressedCymedorConfigSize).CopyTo(splitConfigSizes, destinationIndex);
            destinationIndex += sizeof(int);
            var cymedorConfigHashStringSize = cymedorConfigurationHashBytes.Length;
            BitConverter.GetBytes(cymedorConfigHashStringSize).CopyTo(splitConfigSizes, destinationIndex);

            this.Sections.Add(new XnpSection(XnpWordSize.Word32, splitConfigSizes));
        }
    }
}
