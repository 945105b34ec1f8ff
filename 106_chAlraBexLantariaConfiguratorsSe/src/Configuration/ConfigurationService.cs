/*
 * Removes a node from the current project's configuration inside one undo/redo transaction named
 * after the node. A factory registered for the node's type handles the removal first. Otherwise
 * the node's runtime type picks the route: hardware devices leave the configuration's device list,
 * devices leave their closest slot-owning parent, and removable slot elements leave their closest
 * slotted parent.
 */
using System;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration
{
    public class ConfigurationService : IConfigurationService
    {
        private readonly IProjectService _projectService;
        private readonly global::ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents.IConfigurationNodeFactoryService _configurationNodeFactoryService;

        public ConfigurationService(IProjectService projectService, global::ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents.IConfigurationNodeFactoryService configurationNodeFactoryService)
        {
            this._projectService = projectService;
            this._configurationNodeFactoryService = configurationNodeFactoryService;
        }

        public void RemoveConfigurationNode(global::ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode configurationNode)
        {
            // A missing project service and a missing project both give null here, so either case
            // throws before any transaction starts.
            var configuration = this._projectService?.Project?.Configuration;
            if (configuration is null)
            {
                throw new InvalidOperationException("Can not modify the configuration when there is no project configured");
            }
            // Commit at the end runs only when no branch throws; an exception leaves through the
            // using block, which disposes the transaction without committing it.
            using var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(global::ch.AlraBex.Lantaria.Localization.Common.UndoRedo.Transaction_Message_Removing, configurationNode.Name));

            // Checked before the type tests, so a node type that has a factory never reaches the
            // built-in branches, even if it is a HardwareDevice.
            if (this._configurationNodeFactoryService.TryGetFactory(configurationNode.Type, out var factory))
            {
                factory.RemoveConfigurationNode(configurationNode);
            } 
            else if(configurationNode is HardwareDevice hardwareDevice)
            {
                var hardwareCollection = configuration.HardwareDevices;
                // A configuration keeps at least one hardware device: when Count is 1, the removal
                // is refused instead of emptying the list.
                if(hardwareCollection.Count <= 1)
                {
                    throw new InvalidOperationException("Cannot remove the last device from a configuration");
                }

                _ = hardwareCollection.Remove(hardwareDevice);
            }
            else if (configurationNode is IDevice device)
            {
                var slotOwner = device.FindClosestParentOwnerOfType<ISystemWithSlots>();
                slotOwner?.RemoveDevice(device);

                // Selection moves to the owner the device was removed from; with no such owner it
                // becomes null.
                _projectService.Project.SelectedNode = slotOwner;
            }
            else if(configurationNode is IConfigurationNodeSlotElement slotElement)
            {
                // A slot element that cannot be removed stays in place without any error, and the
                // transaction is still committed.
                if(slotElement.CanRemove)
                {
                    var closestParentOwnerOfType = slotElement.FindClosestParentOwnerOfType<IConfigurationNodeWithSlots>();
                    closestParentOwnerOfType?.RemoveSlotElement(slotElement);
                }
            }
            transaction.Commit();
        }
    }
}
