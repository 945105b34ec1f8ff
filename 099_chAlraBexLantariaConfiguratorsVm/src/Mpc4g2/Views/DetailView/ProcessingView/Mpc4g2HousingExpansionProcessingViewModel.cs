/*
 * Shows and edits the initial expansion of a housing expansion channel, which is stored as the Gap
 * of the block's DC domain parameters. InitialExpansion reads and writes that Gap and wraps each
 * real change in an undo/redo transaction. An ObjectWatcher on the parameters, subscribed weakly,
 * raises InitialExpansion's change notification whenever Gap changes.
 */
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.NotifyPropertyChange;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2HousingExpansionProcessingViewModel : Mpc4g2ProtectionSectionViewModel
{
    public Mpc4g2SingleChannel Channel
    {
        get => GetValue<Mpc4g2SingleChannel>();
        set => SetValue(value);
    }
    
    public PhysicalQuantity ExpansionPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Expansion;
    
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.InitialExpansion))]
    public PhysicalValue InitialExpansion
    {
        get => DcDomainParameters?.Gap;
		
        set
        {
            // Equal values are skipped, so no empty transaction is recorded.
            if (!Equals(DcDomainParameters.Gap, value))
            {
                using Transaction tr = UndoRedoManager.Instance.StartTransaction(PropertyChangeAction<PhysicalValue>.GenerateMessage(typeof(Mpc4g2HousingExpansionProcessingViewModel), nameof(InitialExpansion), DcDomainParameters.Gap, value));
                DcDomainParameters.Gap = value;
                tr.Commit();
            }
        }
    }
    
    public Mpc4g2HousingExpansionProcessingBlock ProcessingBlock => Channel?.ProcessingBlock as Mpc4g2HousingExpansionProcessingBlock;
    
    /// <summary>
    /// Null when the channel, block, protection, entity or domain parameters are missing, or when
    /// the parameters are not DcDomainParameters. In that case the InitialExpansion getter returns
    /// null.
    /// </summary>
    public DcDomainParameters DcDomainParameters => (ProcessingBlock as Mpc4g2QuasiStaticProcessingBlock)?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;

    public Mpc4g2HousingExpansionProcessingViewModel(Mpc4g2SingleChannel channel, IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
    {
        Channel = channel;

        // The watcher is created over the parameters found at construction. The weak subscription
        // keeps the watcher from holding this view model alive.
        WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.AddHandler(new ObjectWatcher(DcDomainParameters), nameof(ObjectWatcher.ObjectChanged), OnDcDomainParametersWatcherObjectChanged);
      
    }

    private void OnDcDomainParametersWatcherObjectChanged(object sender, ObjectChangedEventArgs args)
    {
        // Only Gap changes refresh InitialExpansion, including changes made outside this view
        // model.
        if (args.ChangedEventArgs is System.ComponentModel.PropertyChangedEventArgs { PropertyName: nameof(DcDomainParameters.Gap) })
        {
            RaisePropertyChanged(nameof(InitialExpansion));
        }
    }
}
