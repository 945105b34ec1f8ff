/*
 * Attaches a magnetic flux device block to the hydro processing block of an air-gap machine
 * component before connection, and detaches it on disconnection. On connecting, it finds or
 * creates the server's HydroProcessingBlock for the component and refuses a second flux device. It
 * then creates a HydroFluxProbe that is referenced from the device block, stored in the first
 * FluxProbes entry and added to the location's points. Disconnection finds the hydro block through
 * the device's associated machinery node and undoes those three links. OnProcessingConnected is
 * empty.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.PostConnectActions
{
    public class MagneticFluxProcessingPrePostConnectAction : IPrePostConnectAction
    {
        public void OnProcessingConnecting(
            MachineComponentPointLocation machineComponentPointLocation, IPointProcessingBlock processingBlock)
        {
            // Roots other than LantariaConfiguration, and pairs other than an air-gap component
            // with a flux device block, are ignored without error.
            if (processingBlock.Root is LantariaConfiguration lantariaConfiguration)
            {
                var machineComponent = machineComponentPointLocation.MachineComponent;
                        
                if (machineComponent is IAirGapMachineComponent airGapMachineComponent &&
                    processingBlock is IHydroFluxDeviceProcessingBlock hydroDeviceProcessingBlock)
                {
                    // SingleOrDefault throws if more than one active hydro block refers to the
                    // same component.
                    var hydroProcessingBlock = lantariaConfiguration
                        .Server.ProcessingBlocks.ActiveElements
                        .OfType<HydroProcessingBlock>()
                        .SingleOrDefault(pb => airGapMachineComponent.Equals(pb.MachineComponent));
                            
                    if (hydroProcessingBlock == null)
                    {
                        hydroProcessingBlock = new HydroProcessingBlock
                        {
                            MachineComponent = airGapMachineComponent
                        };

                        lantariaConfiguration.Server.ProcessingBlocks.Add(hydroProcessingBlock);
                    }

                    // Only one flux device is allowed per hydro block. The check runs after a new
                    // block may already have been added to the server, so that block stays there
                    // when the exception is thrown.
                    if (hydroProcessingBlock.FluxProbes.ActiveElements.Any())
                    {
                        throw new NotSupportedException("Attempt to add a second magnetic flux device - Not supported");
                    }

                    var hydroFluxProbe = new HydroFluxProbe(hydroDeviceProcessingBlock,
                        hydroProcessingBlock.PoleCount);
                    
                    hydroDeviceProcessingBlock.FluxProbe = hydroFluxProbe;

                    // The probe is assigned to the Object of the first FluxProbes entry instead of
                    // adding an entry; disconnection reads and clears that same entry.
                    hydroProcessingBlock.FluxProbes[0].Object = hydroFluxProbe;
                    
                    machineComponentPointLocation.Points.Add(hydroFluxProbe);
                }
            }
        }

        public void OnProcessingDisconnections(IPointProcessingBlock processingBlock)
        {
            // If the associated node is not a MachineComponentPointLocation, the null-conditional
            // makes the pattern fail and the method does nothing.
            var machineryConfigurationNode = processingBlock.AssociatedMachineryNode;

            var machineComponentPointLocation = machineryConfigurationNode as MachineComponentPointLocation;

            if (machineComponentPointLocation?.MachineComponent is IAirGapMachineComponent airGapMachineComponent)
            {
                if (processingBlock.Root is LantariaConfiguration lantariaConfiguration)
                {
                    if (processingBlock is IHydroFluxDeviceProcessingBlock hydroDeviceProcessingBlock)
                    {
                        var hydroProcessingBlock = lantariaConfiguration
                            .Server.ProcessingBlocks.ActiveElements
                            .OfType<HydroProcessingBlock>()
                            .SingleOrDefault(pb => airGapMachineComponent.Equals(pb.MachineComponent));

                        if (hydroProcessingBlock == null)
                        {
                            return;
                        }

                        // Returns when FluxProbes is empty, so the [0] accesses below have an
                        // entry to read.
                        if (!hydroProcessingBlock.FluxProbes.Any())
                        {
                            return;
                        }

                        // Removes whatever slot 0 holds from the location's points, then clears
                        // the slot and the device's FluxProbe, undoing the links made while
                        // connecting.
                        machineComponentPointLocation.Points.Remove(hydroProcessingBlock.FluxProbes[0].Object);
                        hydroProcessingBlock.FluxProbes[0].Object = null;
                        
                        hydroDeviceProcessingBlock.FluxProbe = null;
                    }
                }
            }
        }

        public void OnProcessingConnected(MachineComponentPointLocation machineComponentPointLocation,
                                          IPointProcessingBlock processingBlock)
        {
        }
    }
}
