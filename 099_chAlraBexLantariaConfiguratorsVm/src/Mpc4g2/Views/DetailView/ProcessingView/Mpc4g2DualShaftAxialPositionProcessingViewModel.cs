/*
 * Shared view model for dual-shaft axial position processing views that wraps a dual channel as
 * Model. It exposes the channel's protection section, its X and Y single-channel processing blocks
 * and their DC domain parameters. The X and Y initial expansion properties read and write the Gap
 * of those parameters, and each write runs in its own undo/redo transaction. The constructor
 * stores the model first and then weakly watches both DC domain parameter objects, so a Gap change
 * raises a notification for the matching single processing block. The selected voting logic is
 * seeded from the protection section, and later sets are pushed back to it through
 * HandleAfterNewValueSet.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Structure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public abstract class Mpc4g2DualShaftAxialPositionProcessingViewModel : LantariaViewModelWithDependencies<Mpc4g2DualChannel>,
        IMpc4g2ProtectionSectionViewModel
    {
        /// <summary>
        /// Null when the model, the X slot, its object or its processing block is null, or when
        /// that block is not a collar processing block.
        /// </summary>
        public Mpc4g2ShaftAxialPositionCollarProcessingBlock XSingleProcessingBlock => Model?.XSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2ShaftAxialPositionCollarProcessingBlock;

        public Mpc4g2ShaftAxialPositionCollarProcessingBlock YSingleProcessingBlock => Model?.YSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2ShaftAxialPositionCollarProcessingBlock;

        public override Mpc4g2DualChannel Model
        {
            get => GetValue<Mpc4g2DualChannel>(nameof(Model));
            set => SetValue(value, nameof(Model));
        }

        [DependsOnProperty(nameof(Model))]
        public Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase ProtectionSection => Model.ProcessingBlock.GetProtectionSection() as
                Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase;


        [DependsOnProperty(nameof(Model))]
        public IEnumerable<Slot<Mpc4g2Channel>> SingleChannelSlots => Model == null
            ? Enumerable.Empty<Slot<Mpc4g2Channel>>()
            : Model.GetSingleChannelSlots();


        [DependsOnModelProperty(nameof(Mpc4g2DualChannel.XSingleChannelSlot))]
        [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.InitialExpansion))]
        public PhysicalValue XInitialExpansion
        {
            // Null when there are no X DC domain parameters.
            get => XDcDomainParameters?.Gap;
            set
            {
                // Null parameters and equal values return early, so an unchanged set opens no
                // transaction and adds no undo entry.
                if (XDcDomainParameters == null || Equals(XDcDomainParameters.Gap, value)) return;
                // The message is built from the old and new Gap before the assignment, so it
                // records both values.
                using var transaction =
                    UndoRedoManager.Instance.StartTransaction(
                        PropertyChangeAction<PhysicalValue>.GenerateMessage(typeof(Mpc4g2DifferentialHousingExpansionProcessingViewModel),
                            "XInitialExpansion",
                            XDcDomainParameters.Gap,
                            value));
                    XDcDomainParameters.Gap = value;
                    transaction.Commit();
            }
        }

        [DependsOnModelProperty(nameof(Mpc4g2DualChannel.YSingleChannelSlot))]
        [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.InitialExpansion))]
        public PhysicalValue YInitialExpansion 
        { 
            get => YDcDomainParameters?.Gap;
            set
            {
                // Same guard as the X setter: missing parameters or an equal value open no
                // transaction.
                if (YDcDomainParameters == null || Equals(YDcDomainParameters.Gap, value)) return;
                using var transaction =
                    UndoRedoManager.Instance.StartTransaction(
                        PropertyChangeAction<PhysicalValue>.GenerateMessage(typeof(Mpc4g2DifferentialHousingExpansionProcessingViewModel),
                            "YInitialExpansion",
                            YDcDomainParameters.Gap,
                            value));
                YDcDomainParameters.Gap = value;
                transaction.Commit();
            }
        }

        [DependsOnModelProperty(nameof(Mpc4g2DualChannel.XSingleChannelSlot))]
        public Lantaria.Common.Configuration.DataEntities.DcDomainParameters XDcDomainParameters =>
            ProtectionSection.XDcDomainParameters;

        [DependsOnModelProperty(nameof(Mpc4g2DualChannel.YSingleChannelSlot))]
        public Lantaria.Common.Configuration.DataEntities.DcDomainParameters YDcDomainParameters =>
            ProtectionSection.YDcDomainParameters;

        /// <summary>
        /// Each read builds a new list holding every VotingLogicMethod value.
        /// </summary>
        public IList<VotingLogicMethod> AvailableVotingMethods =>
            Enum.GetValues(typeof(VotingLogicMethod)).Cast<VotingLogicMethod>().ToList();

        /// <summary>
        /// Stored in the value store rather than read from ProtectionSection; the constructor seeds
        /// it and HandleAfterNewValueSet writes changes back.
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        public VotingLogicMethod SelectedVotingLogicMethod
        {
            get => GetValue<VotingLogicMethod>(nameof(SelectedVotingLogicMethod));
            set => SetValue(value, nameof(SelectedVotingLogicMethod));
        }

        public bool IsNonEditable
        {
            get => GetValue<bool>(nameof(IsNonEditable));
            set => SetValue(value, nameof(IsNonEditable));
        }


        protected Mpc4g2DualShaftAxialPositionProcessingViewModel(Mpc4g2DualChannel channel,
            IsNonEditableViewModelCreatorParameters parameters)
        {
            // Model must be set first because the watcher and voting logic lines below read
            // XDcDomainParameters, YDcDomainParameters and ProtectionSection through it.
            Model = channel;
            IsNonEditable = parameters.IsNonEditable;
            var xDcDomainParametersWatcher = new NotifyPropertyChange.ObjectWatcher(XDcDomainParameters);
            var yDcDomainParametersWatcher = new NotifyPropertyChange.ObjectWatcher(YDcDomainParameters);
            // WeakEventManager keeps only a weak reference to this view model as handler target,
            // so the subscription does not keep it alive.
            WeakEventManager<NotifyPropertyChange.ObjectWatcher, NotifyPropertyChange.ObjectChangedEventArgs>.AddHandler(
                xDcDomainParametersWatcher, nameof(NotifyPropertyChange.ObjectWatcher.ObjectChanged), OnXDcDomainParametersWatcherObjectChanged);
            WeakEventManager<NotifyPropertyChange.ObjectWatcher, NotifyPropertyChange.ObjectChangedEventArgs>.AddHandler(
                yDcDomainParametersWatcher, nameof(NotifyPropertyChange.ObjectWatcher.ObjectChanged), OnYDcDomainParametersWatcherObjectChanged);


            // The initial selection mirrors the section's current voting logic; afterwards changes
            // flow the other way.
            SelectedVotingLogicMethod = ProtectionSection.VotingLogic;

        }

        private void OnXDcDomainParametersWatcherObjectChanged(object sender, NotifyPropertyChange.ObjectChangedEventArgs args)
        {
            // Ignores change events that are not plain property-change notifications, then reacts
            // only to Gap.
            if (args.ChangedEventArgs is not System.ComponentModel.PropertyChangedEventArgs eventArgs) return;
            if (eventArgs.PropertyName == nameof(Lantaria.Common.Configuration.DataEntities.DcDomainParameters.Gap))
            {
                // Lets bindings on XSingleProcessingBlock refresh after the X gap changes.
                RaisePropertyChanged(nameof(XSingleProcessingBlock));
            }
        }

        private void OnYDcDomainParametersWatcherObjectChanged(object sender, NotifyPropertyChange.ObjectChangedEventArgs args)
        {
            if (args.ChangedEventArgs is not System.ComponentModel.PropertyChangedEventArgs eventArgs) return;
            if (eventArgs.PropertyName == nameof(Lantaria.Common.Configuration.DataEntities.DcDomainParameters.Gap))
            {
                // Lets bindings on YSingleProcessingBlock refresh after the Y gap changes.
                RaisePropertyChanged(nameof(YSingleProcessingBlock));
            }
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // Base handling runs first; only SelectedVotingLogicMethod is then forwarded, and
            // nothing is written when the section is null.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(SelectedVotingLogicMethod))
            {
                if (ProtectionSection == null) return;
                ProtectionSection.VotingLogic = SelectedVotingLogicMethod;
            }
        }
    }
}
