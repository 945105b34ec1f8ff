/*
 * Handles an XMX processing block whose input channel had a data connection on its rack's system
 * bus, by connecting the merged block's new channel to a comparable connection. IsApplicable looks
 * for an existing connection through Vm600BusAgent.TryGetConnection. TryHandleProcessingReferences
 * asks Vm600BusAgent which connections are available to the new channel and connects one through
 * the rack's SystemBusUsage. A match on the same lines is applied silently, any other match is
 * applied and reported, and finding none is only reported.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConnectionResolver;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ConfigurationImporter.ReferencesSolver
{
    public class XmxReferencedProcessingBlockLineAlreadyUsedSolver : IMonitoringProcessingReferenceSolver
    {
        public int Priority => 90;

        public bool IsApplicable(IVm600ProcessingBlock monitoringProcessingBlock, IVm600ProcessingBlock mergedProcessingBlock)
        {
            return monitoringProcessingBlock is XmxProcessingBlock xmxProcessingBlock &&
                   GetSharedLine(xmxProcessingBlock.InputChannel) is not null;
        }

        public bool TryHandleProcessingReferences(IVm600ProcessingBlock monitoringProcessingBlock, IVm600ProcessingBlock mergedProcessingBlock, out ConfigurationImportResult result)
        {
            var previousChannel = ((XmxProcessingBlock)monitoringProcessingBlock).InputChannel;
            var newChannel = ((XmxProcessingBlock)mergedProcessingBlock).InputChannel;
            var previousConnectionUsage = GetSharedLine(previousChannel)!;

            // Precondition: the new channel must have a device, a rack and a system bus usage.
            // Otherwise GetAvailableSharing returns null and the LINQ calls that follow throw
            // ArgumentNullException.
            var availableConnections = GetAvailableSharing(newChannel)!;

            // First preference is to reuse the same lines as before
            var previousUsageWithSameLines = availableConnections
                .FirstOrDefault(x => x.UseSameLinesAs(previousConnectionUsage));

            // On an exact line match, the connection is made and false is returned with a null
            // result, so nothing is reported for this block.
            if (previousUsageWithSameLines is not null)
            {
                Share(newChannel, previousUsageWithSameLines);
                result = null!;
                return false;
            }
            else if (availableConnections.Any())
            {
                // Then choose anything else, from what is available, anything goes at this point
                Share(newChannel, availableConnections.First());

                // The report lists the previous lines and the newly chosen lines, each joined with
                // the current UI culture's list separator, which is a comma under en-US. The
                // chosen usage is again the first available one, so it matches what was connected.
                result = new ConfigurationImportResult(
                    string.Format(XmxImport_LineUnavailableWithReplacement,
                                  mergedProcessingBlock.Device.Name,
                                  mergedProcessingBlock.InputChannel.Channel.Name,
                                  string.Join(CultureInfo.CurrentUICulture.TextInfo.ListSeparator, previousConnectionUsage.GetUsedLines()),
                                  string.Join(CultureInfo.CurrentUICulture.TextInfo.ListSeparator, availableConnections.First().GetUsedLines())),
                    (global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice)mergedProcessingBlock.Device,
                    mergedProcessingBlock);

                return true;
            }
            else
            {
                // If not even one replacement is found, report it and do not do anything further

                result = new ConfigurationImportResult(
                    string.Format(
                        XmxImport_LineUnavailableNoReplacements,
                        mergedProcessingBlock.Device.Name,
                        mergedProcessingBlock.InputChannel.Channel.Name),
                    (global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice)mergedProcessingBlock.Device,
                    mergedProcessingBlock);

                // Returns true with a report, although no connection is made in this branch.
                return true;
            }
        }

        /// <summary>
        /// Returns the channel's current connection on its rack's system bus. It returns null when
        /// the channel, device, rack or bus usage is null, or when TryGetConnection finds no
        /// connection.
        /// </summary>
        private ConnectionUsage? GetSharedLine(IVm600InputChannel? inputChannel)
        {
            if (inputChannel?.Device?.Rack?.SystemBusUsage is not null &&
                Vm600BusAgent.TryGetConnection(inputChannel.Device.Rack.SystemBusUsage, inputChannel, out var connection))
            {
                return connection;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Checks the channel, device, rack and bus usage in turn and returns null at the first
        /// missing one, rather than an empty sequence.
        /// </summary>
        private IEnumerable<ConnectionUsage>? GetAvailableSharing(IVm600InputChannel? inputChannel)
        {
            if (inputChannel is null)
            {
                return null;
            }

            var device = inputChannel.Device;
            if (device is null)
            {
                return null;
            }

            var rack = device.Rack;
            if (rack is null)
            {
                return null;
            }

            var rackBusUsage = rack.SystemBusUsage;
            if (rackBusUsage is null)
            {
                return null;
            }

            return Vm600BusAgent.GetAvailableDataConnections(rackBusUsage, inputChannel);
        }

        /// <summary>
        /// A null bus usage or a false result from TryConnect raises InvalidOperationException, so
        /// a failed connection is never silently ignored.
        /// </summary>
        private void Share(IVm600InputChannel inputChannel, ConnectionUsage connectionUsage)
        {
            if (!(inputChannel.Device.Rack.SystemBusUsage?.TryConnect(connectionUsage) ?? false))
            {
                throw new InvalidOperationException(
                    $"Failed to connect {inputChannel.Channel.Name} with usage {connectionUsage}");
            }
        }
    }
}
