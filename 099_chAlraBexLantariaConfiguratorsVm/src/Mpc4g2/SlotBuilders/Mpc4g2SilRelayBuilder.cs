/*
 * Creates the SIL relay element for slots whose node type exactly equals the SIL relay node type.
 * Build adds a new auto-named relay to the slot's owning node inside one undo/redo transaction
 * named after the slot. The add-and-build path is off: CanAddAndBuild returns false and
 * AddAndBuild throws.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using Prism.Events;
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.SlotBuilders
{
    public class Mpc4g2SilRelayBuilder : ISlotItemBuilder
    {
        #region Properties

        public int Priority { get; } = 5;

        #endregion

        #region Interface implementations

        /// <inheritdoc />
        public bool CanBuild(ISlot slot)
        {
            return slot.Descriptor.NodeType.Equals(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SilRelay);
        }

        /// <inheritdoc />
        public bool CanAddAndBuild(ISlot slot)
        {
            return false;
        }

        /// <inheritdoc />
        public void Build(ISlot slot)
        {
            // Assumes the slot's owning collection belongs to a node with slots; any other owner
            // makes this cast throw InvalidCastException before any transaction starts.
            var owner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;

            using (var transaction =
                   UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Clients.Configurators.Configurator.AddItem, slot.Name)))
            {
                // IsAutoNaming is set so the new relay takes a generated name rather than one
                // entered by the user.
                owner.AddSlotElement(slot, new Mpc4g2SilRelay { IsAutoNaming = true });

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
