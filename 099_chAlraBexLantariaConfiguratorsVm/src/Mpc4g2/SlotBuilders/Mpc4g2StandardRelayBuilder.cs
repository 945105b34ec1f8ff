/*
 * Creates the standard relay element for slots whose node type exactly equals the standard relay
 * node type. Build places a new auto-named relay into the slot through its owning node, wrapped in
 * a single undo/redo transaction whose label names the slot. The add-and-build path is off:
 * CanAddAndBuild returns false and AddAndBuild throws NotSupportedException.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Relays;
using ch.AlraBex.Lantaria.Common.Configuration;
using Prism.Events;
using System;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.SlotBuilders
{
    public class Mpc4g2StandardRelayBuilder : ISlotItemBuilder
    {
        #region Properties

        public int Priority { get; } = 5;

        #endregion

        #region Interface implementations

        /// <inheritdoc />
        public bool CanBuild(ISlot slot)
        {
            return slot.Descriptor.NodeType.Equals(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StandardRelay);
        }

        /// <inheritdoc />
        public bool CanAddAndBuild(ISlot slot)
        {
            return false;
        }

        /// <inheritdoc />
        public void Build(ISlot slot)
        {
            // The owner must be a node with slots, or this cast throws before the transaction
            // opens.
            var owner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;

            using (var transaction =
                   UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Clients.Configurators.Configurator.AddItem, slot.Name)))
            {
                // The element is added and the transaction committed inside the same using block,
                // so both are recorded as one undoable step.
                owner.AddSlotElement(slot, new Mpc4g2StandardRelay { IsAutoNaming = true });

                transaction.Commit();
            }
        }

        /// <inheritdoc />
        public void AddAndBuild(ISlot slot)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
