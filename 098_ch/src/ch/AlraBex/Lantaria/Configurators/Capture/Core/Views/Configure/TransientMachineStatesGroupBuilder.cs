using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Configure
{
    /// <summary>
    /// Define a builder for the group TransientMachineStates
    /// </summary>
    public class TransientMachineStatesGroupBuilder : ISlotItemBuilder
    {
        #region Properties

        /// <summary>
        /// Priority
        /// </summary>
        public Int32 Priority
        {
            // A fixed priority of 5 for this builder.
            get { return 5; }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Determines if the slot can be built
        /// </summary>
        public Boolean CanBuild(ISlot slot)
        {
            return slot is Slot<TransientMachineStates>;
        } //CanBuild()

        /// <summary>
        /// Determines if the slot can be added and built
        /// </summary>
        public Boolean CanAddAndBuild(ISlot slot)
       {
            // Adding needs an owning collection, because AddAndBuild adds the slot to it and
            // BuildSlot reads its Owner.
            return slot.OwningCollection != null && CanBuild(slot);
        }

        /// <summary>
        /// Builds the slot
        /// </summary>
        public void Build(ISlot slot)
        {
            // All changes are made inside one undo transaction. If BuildSlot throws, Commit is
            // never reached.
            using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(String.Format(Configurator.AddItem, slot.Name)))
            {
                BuildSlot(slot);

                transaction.Commit();
            } // using transaction
        } //Build()

        /// <summary>
        /// Adds and builds the slot
        /// </summary>
        public void AddAndBuild(ISlot slot)
        {
            using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(String.Format(Configurator.AddItem, slot.Name)))
            {
                // The slot must be in its collection before BuildSlot runs, since BuildSlot reads
                // slot.OwningCollection.Owner.
                slot.OwningCollection.Add(slot);

                BuildSlot(slot);

                transaction.Commit();
            } // using transaction
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Build the slot
        /// </summary>
        /// <param name="slot"></param>
        private static void BuildSlot(ISlot slot)
        {
            // This cast throws InvalidCastException if the owner is not an
            // IConfigurationNodeWithSlots.
            IConfigurationNodeWithSlots parent = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;

            TransientMachineStates transientMachineStateGroup = new TransientMachineStates { IsAutoNaming = true };
            // The group is attached first, because the colour lookup below goes through the
            // group's Slot.Parent.
            parent.AddSlotElement(slot, transientMachineStateGroup);

            //Generates transient machine states colors
            MachineStatesContainer machineStatesContainer = transientMachineStateGroup.Slot.Parent as MachineStatesContainer;

            // These are the colours already used by custom states and by every transient state in
            // the existing groups, with duplicates removed.
            List<System.Drawing.Color> existingColors = machineStatesContainer.CustomMachineStatesSlotCollection.Select(o => o.Object.Color).Concat(
            machineStatesContainer.TransientMachineStatesSlotCollection.SelectMany(tms => tms.Object.GetAllTransientMachineStates().Select(t => t.Color))).Distinct().ToList();

            // Severity colours are appended after Distinct. A severity colour equal to a state
            // colour can therefore appear twice in the list.
            existingColors.AddRange(SeverityLevel.StandardSeverities.Select(s => s.GetColor()).ToList());

            //Initialize the 2 colors list
            transientMachineStateGroup.InitializeColors(existingColors);
        } //BuildSlot()
        #endregion Private methods
    }
}
