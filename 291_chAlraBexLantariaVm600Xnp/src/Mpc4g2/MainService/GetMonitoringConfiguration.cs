/*
 * Fetches the monitoring configuration, which the device sends as one byte stream that may be
 * split over several response fragments: a plain-text part followed by a zipped part. The first
 * fragment carries the length of the text part. Execute walks the fragments with that running
 * length, routes each byte to the text builder or to the compressed buffer, then unzips the
 * buffer. The status of the last fragment picks the outcome and also sets the two out flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Compression;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class GetMonitoringConfiguration
    {
        public static DeviceSplitConfigurationInfo Execute(IXnpSocket tcpSocket, out bool successNotRunning, out bool activationPending)
        {
            var messages = tcpSocket.ExecuteRequestWithMultipleResponses<GetMonitoringConfigurationResponseMessage>(
                new GetMonitoringConfigurationRequestMessage());

            // The out flags are assigned before the switch, so every path sets them; both are
            // false when the last status is plain success or a failure.
            var statusIdLastMessage = messages.Last().StatusId;
            successNotRunning = statusIdLastMessage == (ushort)XnpStatusCode.CommandSuccessfulNotRunning;
            activationPending = statusIdLastMessage == (ushort)XnpStatusCode.CommandSuccessfulActivationPending;

            // Byte count of the text part across the concatenated Data of all fragments, read from
            // the first fragment only.
            var sensorSightConfigurationIndex = messages.First().CymeDorConfigurationIndex;
            switch (statusIdLastMessage)
            {
                case (ushort)XnpStatusCode.CommandSuccesfullyExecuted:
                case (ushort)XnpStatusCode.CommandSuccessfulNotRunning:
                case (ushort)XnpStatusCode.CommandSuccessfulActivationPending:
                    // Compressed and uncompressed configurations are transmitted consequently.
                    string deviceConfiguration;
                    string uncompressedDeviceConfiguration;
                    if (messages.Count > 1)
                    {
                        var integratedMessageBuilder = new StringBuilder();
                        var compressedDeviceConfigurationByteList = new List<byte>();

                        // This means that the sensorSightConfiguration was split among two messages.
                        for (var i = 0; i < messages.Count; i++)
                        {
                            // True only for the fragment in which the text ends, or for any later
                            // fragment once the count has reached zero. Example: with count 10 and
                            // fragments of 6 and 8 bytes, fragment 0 is all text and the count
                            // drops to 4. Fragment 1 then gives 4 text bytes and 4 compressed
                            // bytes, and any further fragment is all compressed.
                            if (sensorSightConfigurationIndex < messages[i].Data.Length)
                            {
                                var sensorSightConfiguration = sensorSightConfigurationIndex == 0
                                    ? new byte[] { }
                                    : messages[i].Data.Take(sensorSightConfigurationIndex).ToArray();
                                integratedMessageBuilder.Append(
                                    XnpMessage.GetStringFromBytes(sensorSightConfiguration, true));
                                var compressedDeviceConfiguration = sensorSightConfigurationIndex == 0
                                    ? messages[i].Data
                                    : messages[i].Data.Skip(sensorSightConfigurationIndex).ToArray();
                                compressedDeviceConfigurationByteList.AddRange(compressedDeviceConfiguration);
                            }
                            else
                            {
                                integratedMessageBuilder.Append(
                                    XnpMessage.GetStringFromBytes(messages[i].Data, true));
                            }

                            // Clamping at zero keeps every fragment after the boundary fully in
                            // the compressed part. A fragment whose length equals the remaining
                            // count is all text, and the next one starts the compressed part.
                            sensorSightConfigurationIndex = Math.Max(sensorSightConfigurationIndex - messages[i].Data.Length,
                                0);
                        }

                        deviceConfiguration = integratedMessageBuilder.ToString();
                        uncompressedDeviceConfiguration = CompressionUtil.Unzip(compressedDeviceConfigurationByteList.ToArray());
                    }
                    else
                    {
                        // Only one message received
                        deviceConfiguration = XnpMessage.GetStringFromBytes(
                            messages[0].Data.Take(sensorSightConfigurationIndex).ToArray(), true);
                        // With a single fragment the split is a plain take and skip; a count of
                        // zero yields empty text and unzips the whole Data.
                        uncompressedDeviceConfiguration = CompressionUtil.Unzip(
                            messages[0].Data.Skip(sensorSightConfigurationIndex).ToArray());
                    }

                    return new DeviceSplitConfigurationInfo(deviceConfiguration,
                        uncompressedDeviceConfiguration, null);
                // A generic failure returns null instead of throwing, so callers must check for
                // null; any other status throws XnpException.
                case (ushort)XnpStatusCode.CommandFailedGeneric:
                    return null;
                default:
                    throw new XnpException(XnpErrorCode.Unknown, "Command was not successfully executed");
            }
        }
    }
}
