/*
 * Keeps the speed reference of the surrounding machine or machine train in step as processing
 * blocks are connected to or disconnected from machine component point locations. On connect, if
 * the block has a speed entity child and the nearest machinery parent has no speed reference yet,
 * the user is asked whether to use that entity. On disconnect, a speed reference that points at
 * the block's speed entity is cleared.
 */
using System.Linq;
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineComponentPointConnection;
using ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.PostConnectActions;

public class SpeedProcessingPrePostAction : IPrePostConnectAction
{
    private readonly IDialogService _dialogService;

    public SpeedProcessingPrePostAction(IDialogService dialogService)
    {
        _dialogService = dialogService;
    }


    public void OnProcessingConnecting
        (MachineComponentPointLocation machineComponentPointLocation, IPointProcessingBlock processingBlock)
    {

    }

    public void OnProcessingConnected
        (MachineComponentPointLocation machineComponentPointLocation, IPointProcessingBlock processingBlock)
    {
        // The candidate is the first child scalar entity that EntityFilterManager classes as a
        // speed entity; blocks without one are left alone.
        var processingBlockChildrenSpeedEntity = processingBlock.FindAllChildrenOfType<IScalarDataEntity>(false).FirstOrDefault(d => EntityFilterManager.Instance.IsSpeedEntity(d));
        if(processingBlockChildrenSpeedEntity == null)
        {
            return;
        }
        
        var machineWithSpeedReference = machineComponentPointLocation.FindClosestParentOfType<IMachineryWithSpeedReference>(ConfigurationView.Machinery);

        // An existing speed reference is never replaced, and no question is asked.
        if (machineWithSpeedReference.SpeedReference != null)
            return;

        // The message differs for a Machine and for any other IMachineryWithSpeedReference, such
        // as a machine train.
        var description = machineWithSpeedReference is Machine
            ? Machinery.SetSpeedReferenceDescriptionMachine
            : Machinery.SetSpeedReferenceDescriptionMachineTrain;

        // A Yes/No question with Yes as the default; only a Yes answer sets the reference.
        var result = _dialogService.ShowMessageBox(description, Machinery.SetSpeedReferenceTitle,
            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
        if(result == MessageBoxResult.Yes)
        {
            machineWithSpeedReference.SpeedReference = processingBlockChildrenSpeedEntity;
        }
    }

    public void OnProcessingDisconnections(IPointProcessingBlock processingBlock)
    {
        // The machinery side is reached through the block's AssociatedMachineryNode; without one,
        // nothing is cleared.
        if (processingBlock.AssociatedMachineryNode != null)
        {
            var node = processingBlock.AssociatedMachineryNode;
            var processingBlockChildrenSpeedEntity = processingBlock.FindAllChildrenOfType<IScalarDataEntity>(false).FirstOrDefault(d => EntityFilterManager.Instance.IsSpeedEntity(d));
            if (processingBlockChildrenSpeedEntity == null)
            {
                return;
            }
            var machineWithSpeedReference = node.FindClosestParentOfType<IMachineryWithSpeedReference>(ConfigurationView.Machinery);

            // Clears the reference only when it is this block's speed entity, so a reference set
            // to another entity stays.
            if (Equals(machineWithSpeedReference.SpeedReference, processingBlockChildrenSpeedEntity))
            {
                machineWithSpeedReference.SpeedReference = null;
            }

            // Workaround: To keep the visa machines working, we need to check the machine against the machine train.
            if(machineWithSpeedReference is Machine { MachineTrain.SpeedReference: {} } machine &&
               Equals(machine.MachineTrain.SpeedReference, processingBlockChildrenSpeedEntity))
            {
                machine.MachineTrain.SpeedReference = null;
            }

        }

      
    }
}
