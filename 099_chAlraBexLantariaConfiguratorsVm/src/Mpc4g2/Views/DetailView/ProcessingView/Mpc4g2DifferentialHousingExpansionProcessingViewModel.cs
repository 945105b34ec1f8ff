/*
 * Exposes, for a dual channel whose two single channels carry housing expansion processing, the
 * initial expansion of each single channel as an editable value. Each value is read from and
 * written to the Gap of the DC domain parameters. Those parameters are found by walking the model
 * from the X or Y single-channel slot down through its processing block and protection. Writes go
 * through an undo/redo transaction and are skipped when nothing changes. Two object watchers,
 * created in the constructor over the parameters found at that moment, turn Gap changes made
 * elsewhere into change notifications for the matching property.
 */
using System.ComponentModel;
using System.Windows;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.NotifyPropertyChange;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public sealed class Mpc4g2DifferentialHousingExpansionProcessingViewModel
    : LantariaViewModelWithDependencies<Mpc4g2DualChannel>, IMpc4g2ProtectionSectionViewModel
{
    /// <summary>
    /// Null when the slot, its object or its processing block is missing, or when the block is not
    /// a housing expansion block; XDcDomainParameters builds on this.
    /// </summary>
    public Mpc4g2HousingExpansionProcessingBlock XSingleProcessingBlock =>
        Model?.XSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2HousingExpansionProcessingBlock;

    public Mpc4g2HousingExpansionProcessingBlock YSingleProcessingBlock =>
        Model?.YSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2HousingExpansionProcessingBlock;

    public override Mpc4g2DualChannel Model
    {
        get { return GetValue<Mpc4g2DualChannel>(); }
        set { SetValue(value); }
    }

    [DependsOnProperty(nameof(Model))]
    public Mpc4g2DifferentialHousingExpansionProcessingBlock ProcessingBlock
    {
        // Returns null when the dual channel's own block is of another type.
        get { return Model.ProcessingBlock as Mpc4g2DifferentialHousingExpansionProcessingBlock; }
    }

    [DependsOnProperty(nameof(Model))]
    public IEnumerable<Slot<Mpc4g2Channel>> SingleChannelSlots
    {
        get
        {
            // With no model there are no slots, so an empty sequence is returned rather than null.
            if (Model is null) return Enumerable.Empty<Slot<Mpc4g2Channel>>();
            return Model.GetSingleChannelSlots();
        }
    }

    [DependsOnModelProperty(nameof(Mpc4g2DualChannel.XSingleChannelSlot))]
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.InitialExpansion))]
    public PhysicalValue XInitialExpansion
    {
        get
        {
            // Null when the X chain has no DC domain parameters, so the view shows no value.
            return XDcDomainParameters?.Gap;
        }
        set
        {
            // Does nothing when there are no parameters to write to, or when the value equals the
            // current Gap, so no empty undo step is recorded.
            if (XDcDomainParameters != null && !Equals(XDcDomainParameters.Gap, value))
            {
                // The undo message is built before the assignment, so it records the old Gap next
                // to the new value.
                using (var transaction = UndoRedoManager.Instance.StartTransaction(PropertyChangeAction<PhysicalValue>.GenerateMessage(typeof(Mpc4g2DifferentialHousingExpansionProcessingViewModel), nameof(XInitialExpansion), XDcDomainParameters.Gap, value)))
                {
                    XDcDomainParameters.Gap = value;
                    // Only a committed transaction keeps the change as an undo step.
                    transaction.Commit();
                }
            }
        }
    }

    [DependsOnModelProperty(nameof(Mpc4g2DualChannel.YSingleChannelSlot))]
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.InitialExpansion))]
    public PhysicalValue YInitialExpansion
    {
        get
        {
            return YDcDomainParameters?.Gap;
        }
        set
        {
            // Same rules as XInitialExpansion, applied to the Y single channel.
            if (YDcDomainParameters != null && !Equals(YDcDomainParameters.Gap, value))
            {
                using (var transaction = UndoRedoManager.Instance.StartTransaction(PropertyChangeAction<PhysicalValue>.GenerateMessage(typeof(Mpc4g2DifferentialHousingExpansionProcessingViewModel), nameof(YInitialExpansion), YDcDomainParameters.Gap, value)))
                {
                    YDcDomainParameters.Gap = value;
                    transaction.Commit();
                }
            }
        }
    }

    [DependsOnModelProperty(nameof(Mpc4g2DualChannel.XSingleChannelSlot))]
	public DcDomainParameters XDcDomainParameters
	{
		get
		{
			// Null if any link in the chain is missing, if the X block is not a quasi-static
			// block, or if its domain parameters are not DC parameters.
			return (XSingleProcessingBlock as Mpc4g2QuasiStaticProcessingBlock)?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;
		}
	}

	[DependsOnModelProperty(nameof(Mpc4g2DualChannel.YSingleChannelSlot))]
	public DcDomainParameters YDcDomainParameters
	{
		get
		{
			return (YSingleProcessingBlock as Mpc4g2QuasiStaticProcessingBlock)?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;
		}
	}

    public PhysicalQuantity ExpansionPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Expansion;

    public bool IsNonEditable
    {
        get { return GetValue<bool>(); }
        set { SetValue(value); }
    }

    public Mpc4g2DifferentialHousingExpansionProcessingViewModel(Mpc4g2DualChannel channel, IsNonEditableViewModelCreatorParameters parameters)
    {
        // Model is set first because the domain parameters watched below are found through it.
        Model = channel;
        IsNonEditable = parameters.IsNonEditable;

		// Each watcher follows the parameter object that is found at this moment.
		ObjectWatcher domainWatcher = new ObjectWatcher(XDcDomainParameters);
		ObjectWatcher yDomainWatcher = new ObjectWatcher(YDcDomainParameters);
        // Weak handlers let the watchers notify this view model without their events holding a
        // strong reference to it.
        WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.AddHandler(domainWatcher, nameof(ObjectWatcher.ObjectChanged), OnXDcDomainParametersWatcherObjectChanged);
        WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.AddHandler(yDomainWatcher, nameof(ObjectWatcher.ObjectChanged), OnYDcDomainParametersWatcherObjectChanged);
    }

	private void OnXDcDomainParametersWatcherObjectChanged(object sender, ObjectChangedEventArgs args)
	{
		// Only a Gap change matters; other property changes on the parameters are ignored, and a
		// Gap change made by code other than the setter still refreshes the bound value.
		if (args.ChangedEventArgs is PropertyChangedEventArgs propertyChangedEventArgs && propertyChangedEventArgs.PropertyName == nameof(DcDomainParameters.Gap))
		{
			RaisePropertyChanged(nameof(XInitialExpansion));
		}
	}

	private void OnYDcDomainParametersWatcherObjectChanged(object sender, ObjectChangedEventArgs args)
	{
		if (args.ChangedEventArgs is PropertyChangedEventArgs propertyChangedEventArgs && propertyChangedEventArgs.PropertyName == nameof(DcDomainParameters.Gap))
		{
			RaisePropertyChanged(nameof(YInitialExpansion));
		}
	}
}
