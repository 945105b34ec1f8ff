using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConnectionResolver;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Lantaria.Configurators.Common;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    /// <summary>
    /// Imports a Vm600Rack into a CymeDor configuration. A rack with the same Id that is already
    /// present is merged card by card; otherwise a copy is added as it is.
    /// </summary>
    public class Vm600RackImporter : IConfigurationNodeImporter
    {
        public Vm600RackImporter(IConfigurationImporterManager configurationImporterManager, IEnumerable<IMonitoringProcessingReferenceSolver> monitoringProcessingReferenceSolvers)
        {
            _configImporterManager          = configurationImporterManager;
            _monitoringProcessingReferenceSolvers = monitoringProcessingReferenceSolvers;
        }

        /// <summary>
        /// Imports the node with handling protection blocks.
        /// </summary>
        /// <param name="configurationNodeToImport">The configuration node to import.</param>
        /// <param name="targetConfigurationNode">The target parent.</param>
        /// <param name="importResults">The import results.</param>
        public void Import(IConfigurationNode configurationNodeToImport, IConfigurationNode targetConfigurationNode, out IEnumerable<ConfigurationImportResult> importResults)
        {
            var vm600RackToImport = configurationNodeToImport as Vm600Rack;
            if (vm600RackToImport == null)
                throw new NotSupportedException("Trying to import a node that is not a Vm600Rack (why this type?).");

            var targetCfg = targetConfigurationNode as ICymeDorConfiguration;
            if (targetCfg == null)
                throw new NotSupportedException("Cannot import Vm600Rack onto anything else than an CymeDorConfiguration.");

            // SingleOrDefault throws if the target already holds two racks with this Id.
            var existingVm600Rack = targetCfg.HardwareDevices.OfType<Vm600Rack>().SingleOrDefault(d => d.Id == vm600RackToImport.Id);
            if (existingVm600Rack != null)
            {
                _logger.Information("{vm600RackToImport} already exists in the target configuration, calling the smart import...", vm600RackToImport.Name);
                importResults = UpdateVm600Rack(vm600RackToImport, existingVm600Rack);
            }
            else
            {
                // The rack is cloned against the target's definitions, not inserted as is, so the
                // source tree is never attached to the target.
                targetCfg.HardwareDevices.Add(vm600RackToImport.CloneUsingDefinitions(targetCfg));
                _logger.Information("Importing Rack {vm600RackToImport}: StandardImport", vm600RackToImport.Name);
                importResults = Enumerable.Empty<ConfigurationImportResult>();
            }

            // The import replaces whole subtrees, so earlier undo steps could point at removed
            // nodes; the history is dropped in both branches.
            UndoRedoManager.Instance.Clear();

        }

        /// <summary>
        /// Updates the vm600 rack.
        /// </summary>
        /// <param name="importedProtectionRack">The vm600 rack to import.</param>
        /// <param name="existingMonitoringRack">The existing monitoring rack.</param>
        /// <returns></returns>
        private IEnumerable<ConfigurationImportResult> UpdateVm600Rack(Vm600Rack importedProtectionRack, Vm600Rack existingMonitoringRack)
        {
            var allResults = new List<ConfigurationImportResult>();

            // Owned by the existing rack; the clone below and the final swap both act on this
            // configuration.
            var monitoringConfiguration = existingMonitoringRack.Configuration;

            //We need to clone this way to that the protection rack is in the coordinated space.
            var monitoringCoordinatedSpaceRack = monitoringConfiguration
                                                            .CloneUsingDefinitions()
                                                            .HardwareDevices.OfType<Vm600Rack>()
                                                            .Single(d => d.Id.Equals(existingMonitoringRack.Id));
            var protectionCoordinatedSpaceRack = importedProtectionRack.CloneUsingDefinitions(monitoringConfiguration);

            //The smart import will only import cards that are present into a slot of the same id.
            //That is to say that if a card was moved from slot 4 to slot 6, we won't import it.
            foreach (var protectionCard in protectionCoordinatedSpaceRack.Cards.ActiveElements)
            {
                // A card is matched only by Id among active elements. A card with no match in the
                // existing rack is taken over unchanged with the imported rack.
                var monitoringCard = monitoringCoordinatedSpaceRack.Cards.ActiveElements.FirstOrDefault(c => Equals(c.Id, protectionCard.Id));
                if (monitoringCard != null)
                {
                    if (_configImporterManager.TryImportConfigurationNode(monitoringCard, protectionCard, out var results))
                    {
                        _logger.Debug("Vm600Rack import: Card '{protectionCard}' import is committed", protectionCard.Name);    
                    }
                    else
                    {
                        _logger.Debug("Vm600Rack import: Card '{protectionCard}' import is NOT committed", protectionCard.Name);
                    }
                    // Results are collected whether or not the card import was committed.
                    allResults.AddRange(results);
                }
            }

            // These devices come from a clone of the existing rack, so they carry the current
            // monitoring-only setup that is put back into the imported rack. The list is taken
            // once and is enumerated again by HandleMonitoringBusUsages.
            var protectionMonitorOnlyDevices = monitoringCoordinatedSpaceRack.Cards.ActiveElements.OfType<IMonitoringOnlyDevice>().ToList();
            foreach (var protectionMonitorOnlyDevice in protectionMonitorOnlyDevices)
            {
                    if (_configImporterManager.TryImportConfigurationNode(protectionMonitorOnlyDevice, protectionCoordinatedSpaceRack, out var results))
                    {
                        _logger.Debug($"Vm600Rack import: monitoring-only device {protectionMonitorOnlyDevice.Name} import is committed");    
                    }
                    else
                    {
                        _logger.Debug($"Vm600Rack import: monitoring-only device {protectionMonitorOnlyDevice.Name} import is NOT committed");                    }
                    allResults.AddRange(results);
            }

            // Must run before the rack swap, so that references in the configuration that point at
            // the old rack's nodes are redirected to the merged rack.
            ObjectReferenceUpdater.ReplaceReferences(monitoringConfiguration, protectionCoordinatedSpaceRack);

            HandleMonitoringBusUsages(protectionMonitorOnlyDevices, protectionCoordinatedSpaceRack, allResults);

            //All MachineryConfigurationNodes (if existing) in the existing monitoring rack must have their
            //association to machinery nodes removed.
            foreach (var point in existingMonitoringRack.FindAllChildrenOfType<IPoint>(false))
            {
                // Only the points of the outgoing rack are cleared, so no machinery node stays
                // associated with a point that is about to be removed.
                point.AssociatedMachineryNode = null;
            }

            var monitoringConfigHwDevices = monitoringConfiguration.HardwareDevices;

            // Remove before Add: both racks share the same Id, and having them side by side would
            // break the single-rack-per-Id lookup.
            monitoringConfigHwDevices.Remove(existingMonitoringRack);
            monitoringConfigHwDevices.Add(protectionCoordinatedSpaceRack);

            return allResults;
        }

        /// <summary>
        /// Handles the usages of the monitoring bus.
        /// </summary>
        private void HandleMonitoringBusUsages(IEnumerable<IMonitoringOnlyDevice> monitoringOnlyDevices, Vm600Rack workingCopyRack, List<ConfigurationImportResult> allResults)
        {
            var monitoringConfigurationProcessings = monitoringOnlyDevices.SelectMany(mod => mod.GetProcessingBlocks<ProcessingBlock>())
                                                                          .OfType<IVm600ProcessingBlock>().ToList();

            // Blocks whose input is not an input-channel reference are handled first, so that
            // blocks referencing other channels find their targets already resolved.
            foreach (var monitoringConfigurationProcessing in monitoringConfigurationProcessings                                                         
                                                               .Where(pb => !(pb.InputChannel is IInputChannelReference))
                                                               .Concat(monitoringConfigurationProcessings                                                                    
                                                                      .Where(pb => pb.InputChannel is IInputChannelReference)))
            {
                // The result may be null if the merged rack has no block with this Id; solvers
                // receive it as is.
                var mergedProcessing =
                    workingCopyRack.FindFirst<IVm600ProcessingBlock>(p => p.Id.Equals(monitoringConfigurationProcessing.Id));
                // Solvers run by descending Priority. They are listed before any of them runs, and
                // the applicability is checked again because an earlier solver may have changed
                // the blocks.
                foreach (var strategy in _monitoringProcessingReferenceSolvers
                                        .Where(s => s.IsApplicable(monitoringConfigurationProcessing, mergedProcessing)).OrderByDescending(s => s.Priority).ToList())
                {
                    if (strategy.IsApplicable(monitoringConfigurationProcessing, mergedProcessing) &&
                        strategy.TryHandleProcessingReferences(monitoringConfigurationProcessing, mergedProcessing, out var usageResult))
                    {
                        _logger.Debug($"Executing reference solver for {monitoringConfigurationProcessing.Name} in {nameof(HandleMonitoringBusUsages)}");
                        allResults.Add(usageResult);
                    }
                }
            }
        }


        public bool IsApplicable(IConfigurationNode configurationNodeToImport, IConfigurationNode targetParent) =>
            configurationNodeToImport is Vm600Rack && targetParent is ICymeDorConfiguration;

        private readonly IConfigurationImporterManager _configImporterManager;
        private readonly       IEnumerable<IMonitoringProcessingReferenceSolver> _monitoringProcessingReferenceSolvers;

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(Vm600RackImporter).FullName);
    }
}
