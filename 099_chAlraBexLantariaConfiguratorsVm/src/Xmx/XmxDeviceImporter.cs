/*
 * Imports an XMX device into a VM600 rack by cloning it into the same slot number, unless that
 * slot is already taken. Import repeats the node-type checks that IsApplicable makes and throws
 * NotSupportedException on a mismatch. ImportXmxDevice then either adds a clone to the rack or
 * records a slot-conflict result.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using Lantaria.Configurators.Common;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx
{
    public class XmxDeviceImporter : IConfigurationNodeImporter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxDeviceImporter));

        public bool IsApplicable(IConfigurationNode configurationNodeToImport, IConfigurationNode targetConfigurationNode)
        {
            return configurationNodeToImport is XmxDevice &&
                   targetConfigurationNode is Vm600Rack;
        }

        public void Import(IConfigurationNode configurationNodeToImport, IConfigurationNode targetConfigurationNode, out IEnumerable<ConfigurationImportResult> importResults)
        {
            if (configurationNodeToImport is not XmxDevice existingXmxDevice)
            {
                throw new NotSupportedException($"{nameof(configurationNodeToImport)} should be a {nameof(XmxDevice)}");
            }

            if (targetConfigurationNode is not Vm600Rack targetVm600Rack)
            {
                throw new NotSupportedException($"{nameof(targetConfigurationNode)} should be a {nameof(Vm600Rack)}");
            }

            ImportXmxDevice(existingXmxDevice, targetVm600Rack, out importResults);
        }

        private static void ImportXmxDevice(XmxDevice existingXmxDevice, Vm600Rack targetVm600Rack, out IEnumerable<ConfigurationImportResult> importResults)
        {
            var results = new List<ConfigurationImportResult>();

            // Only cards in ActiveElements are compared, so other cards never block the import.
            // For example, a device for slot 5 is rejected if any active card reports slot 5.
            if (targetVm600Rack.Cards.ActiveElements.Any(device => device.SlotNumber.Equals(existingXmxDevice.SlotNumber)))
            {
                _logger.Debug($"Cannot import {existingXmxDevice.Name}, target rack already has a device on slot {existingXmxDevice.SlotNumber}, do nothing");

                results.Add(
                    new ConfigurationImportResult(
                        string.Format(
                            XmxImport_SlotAlreadyUsed,
                            existingXmxDevice.Name,
                            existingXmxDevice.SlotNumber),
                        existingXmxDevice));
            }
            else
            {
                // The clone receives both the target rack and the source rack as definition
                // sources. The clone, not the source device, is added at the source's slot number.
                var clonedXmxDevice = existingXmxDevice.CloneUsingDefinitions(new[] { targetVm600Rack, existingXmxDevice.Rack });

                targetVm600Rack.AddDevice(existingXmxDevice.SlotNumber, clonedXmxDevice);
            }

            // On success the list stays empty; only a slot conflict adds a result.
            importResults = results;
        }
    }
}
