/*
 * Links a hydro air-gap device block into the hydro structure of its air-gap machine component
 * when it connects, and unlinks it when it disconnects. On connect, it finds or creates the
 * server's HydroProcessingBlock for the component, then finds or creates the HydroLayer for the
 * point location. It then creates a HydroProbe, gives it to the device block and adds it to that
 * layer. On disconnect, it repeats the same lookups from the block's associated machinery node,
 * removes the probe from the layer and clears the device's probe. The layer and processing block
 * are left in place, and OnProcessingConnecting does nothing.
 */
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.PostConnectActions
{
    public class AirGapProcessingPrePostConnectAction : IPrePostConnectAction
    {
        public void OnProcessingConnecting(
            MachineComponentPointLocation machineComponentPointLocation, IPointProcessingBlock processingBlock)
        {
            // Nothing to do here
        }

        public void OnProcessingConnected(
            MachineComponentPointLocation machineComponentPointLocation, IPointProcessingBlock processingBlock)
        {
            // Only acts when the block belongs to an LantariaConfiguration; other roots are ignored
            // without error.
            if (processingBlock.Root is LantariaConfiguration lantariaConfiguration)
            {
                var machineComponent = machineComponentPointLocation.MachineComponent;
                        
                // Both checks must pass: the component must be an air-gap component and the block
                // an air-gap device block. Any other pairing returns without changes.
                if (machineComponent is IAirGapMachineComponent airGapMachineComponent &&
                    processingBlock is IHydroAirGapDeviceProcessingBlock hydroDeviceProcessingBlock)
                {
                    // SingleOrDefault assumes at most one hydro processing block per air-gap
                    // component. If two active blocks match, it throws InvalidOperationException.
                    var hydroProcessingBlock = lantariaConfiguration
                        .Server.ProcessingBlocks.ActiveElements
                        .OfType<HydroProcessingBlock>()
                        .SingleOrDefault(pb => airGapMachineComponent.Equals(pb.MachineComponent));

                    // For a newly created processing block the layer lookup below is skipped, so
                    // this stays null and a layer is always created for it.
                    HydroLayer hydroLayer = null;
                            
                    if (hydroProcessingBlock == null)
                    {
                        hydroProcessingBlock = new HydroProcessingBlock
                        {
                            MachineComponent = airGapMachineComponent
                        };

                        lantariaConfiguration.Server.ProcessingBlocks.Add(hydroProcessingBlock);
                    }
                    else
                    {
                        hydroLayer = hydroProcessingBlock.Layers.ActiveElements
                            .OfType<HydroLayer>()
                            .SingleOrDefault(l => machineComponentPointLocation.Equals(l.PointLocation));
                    }

                    if (hydroLayer == null)
                    {
                        // The layer is sized by the processing block's PoleCount. It is added both
                        // to the block's layers and to the location's points, so the two
                        // collections stay in step.
                        hydroLayer = new HydroLayer(hydroProcessingBlock.PoleCount)
                        {
                            PointLocation = machineComponentPointLocation,
                            IsAutoNaming = true
                        };
                        
                        hydroProcessingBlock.Layers.Add(hydroLayer);

                        machineComponentPointLocation.Points.Add(hydroLayer);
                    }

                    // A new probe is made on every connect, so several devices on the same point
                    // location each add their own probe to one shared layer.
                    var hydroProbe = new HydroProbe(hydroDeviceProcessingBlock, hydroProcessingBlock.PoleCount);
                    
                    hydroDeviceProcessingBlock.Probe = hydroProbe;

                    hydroLayer.Probes.Add(hydroProbe);
                }
            }
        }

        public void OnProcessingDisconnections(IPointProcessingBlock processingBlock)
        {
            // The point location comes from the block's associated machinery node rather than a
            // parameter. If that node is not a MachineComponentPointLocation, the null-conditional
            // makes the pattern fail and nothing happens.
            var machineryConfigurationNode = processingBlock.AssociatedMachineryNode;

            var machineComponentPointLocation = machineryConfigurationNode as MachineComponentPointLocation;

            if (machineComponentPointLocation?.MachineComponent is IAirGapMachineComponent airGapMachineComponent)
            {
                if (processingBlock.Root is LantariaConfiguration lantariaConfiguration)
                {
                    if (processingBlock is IHydroAirGapDeviceProcessingBlock hydroDeviceProcessingBlock)
                    {
                        var hydroProcessingBlock = lantariaConfiguration
                            .Server.ProcessingBlocks.ActiveElements
                            .OfType<HydroProcessingBlock>()
                            .SingleOrDefault(pb => airGapMachineComponent.Equals(pb.MachineComponent));

                        // Missing structure means there is nothing to unlink, so it returns
                        // quietly instead of throwing.
                        if (hydroProcessingBlock == null)
                        {
                            return;
                        }

                        var hydroLayer = hydroProcessingBlock.Layers.ActiveElements
                            .OfType<HydroLayer>()
                            .SingleOrDefault(l => machineComponentPointLocation.Equals(l.PointLocation));
                        
                        if (hydroLayer == null)
                        {
                            return;;
                        }
                        
                        // Finds the layer's probe by Equals against the device's current Probe, so
                        // the device block must still hold the probe it got on connect.
                        var hydroProbe = hydroLayer.Probes.ActiveElements.SingleOrDefault(p => hydroDeviceProcessingBlock.Probe.Equals(p));
                        if (hydroProbe != null)
                        {
                            hydroLayer.Probes.Remove(hydroProbe);
                        }
                        
                        // The device's reference is cleared even when no matching probe was found
                        // in the layer.
                        hydroDeviceProcessingBlock.Probe = null;
                    }
                }
            }
        }
    }
}
