/*
 * Attaches a processing block, with any single points it contains, to a point location of a
 * machine component, and can detach it again. Connecting first runs the full disconnect so that
 * the block is free of any previous node. It then adds monitoring sections, calls each injected
 * action's connecting hook, stores the points and calls the connected hooks. Both paths share the
 * injected actions and run them in array order, and an empty array simply skips the hooks.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Configuration.Utils.MachineComponentsPointLocation;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.PostConnectActions;

public class MachineComponentPointConnectionService(IPrePostConnectAction[] actions) : IMachineComponentPointConnectionService
{
    #region Fields

    private readonly IPrePostConnectAction[] _actions = actions;

    #endregion

    #region IMachineComponentPointConnectionService Members

    public void ConnectMachineComponentToProcessingBlock(DescribedMachineComponent machineComponent, MachineComponentPointLocationDescriptor location, IPointProcessingBlock processingBlock)
    {
        if (processingBlock == null)
        {
            throw new ArgumentNullException();
        }

        // SingleOrDefault throws if two stored locations equal the descriptor, so each descriptor
        // may occur at most once per component. On the first connection to a location, no entry
        // exists yet, so one is built and added here.
        var pointLocation = machineComponent.PointLocations.SingleOrDefault(pl => pl.Descriptor.Equals(location));

        if (pointLocation == null)
        {
            pointLocation = MachineComponentPointLocationFactory.Instance.Build(location);
            machineComponent.PointLocations.Add(pointLocation);
        }

        // Detaching first clears the block's old node association and its monitoring sections, so
        // reconnecting a block that is already connected does not leave it tied to its previous
        // node.
        DisconnectMachineComponentFromProcessingBlock(processingBlock);

        if (MonitoringSectionFactoryManager.TryGetFactory(processingBlock, out var processBlockMonitoringFactory))
        {
            processBlockMonitoringFactory.AddMonitoringSection(processingBlock);
        }

        foreach (var preConnectAction in _actions)
        {
            preConnectAction.OnProcessingConnecting(pointLocation, processingBlock);
        }

        pointLocation.Points.Add(processingBlock);

        // Only single points that are themselves processing blocks are stored. Each one goes into
        // the same location beside its parent and gets its own monitoring section.
        if (processingBlock is IMultiPoint mp)
        {
            foreach (var subPb in mp.SinglePoints.OfType<IPointProcessingBlock>())
            {
                pointLocation.Points.Add(subPb);

                if (MonitoringSectionFactoryManager.TryGetFactory(subPb, out var monitoringSectionFactory))
                {
                    monitoringSectionFactory.AddMonitoringSection(subPb);
                }
            }
        }

        foreach (var postConnectAction in _actions)
        {
            postConnectAction.OnProcessingConnected(pointLocation, processingBlock);
        }
    }

    public void DisconnectMachineComponentFromProcessingBlock(IPointProcessingBlock processingBlock)
    {
        // The disconnection hooks run before any association or monitoring section is cleared, so
        // the actions still see the block as it is currently connected.
        foreach (var preConnectAction in _actions)
        {
            preConnectAction.OnProcessingDisconnections(processingBlock);
        }

        if (processingBlock is IMultiPoint mp)
        {
            foreach (var subPb in mp.SinglePoints.OfType<IPointProcessingBlock>())
            {
                subPb.AssociatedMachineryNode = null;

                if (MonitoringSectionFactoryManager.TryGetFactory(subPb, out var monitoringSectionFactory))
                {
                    monitoringSectionFactory.RemoveMonitoringSection(subPb);
                }
            }
        }

        if (MonitoringSectionFactoryManager.TryGetFactory(processingBlock, out var processBlockMonitoringSectionFactory))
        {
            var device = processingBlock.FindClosestParentOwnerOfType<IDevice>();

            // A block whose closest owning device is monitoring-only keeps its monitoring section.
            // If no device is found, the result is not monitoring-only either, so the section is
            // removed.
            if (device is not IMonitoringOnlyDevice)
            {
                processBlockMonitoringSectionFactory.RemoveMonitoringSection(processingBlock);
            }
        }

        processingBlock.AssociatedMachineryNode = null;
    }

    #endregion

}
