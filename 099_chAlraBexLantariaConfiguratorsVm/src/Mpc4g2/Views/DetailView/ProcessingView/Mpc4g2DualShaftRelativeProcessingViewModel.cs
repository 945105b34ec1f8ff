/*
 * Edits the protection section of a dual-channel shaft relative processing block: it keeps the
 * section's calculation method mirrored in SMaxMethod and opens the frequency span dialog. Setting
 * ProtectionSection subscribes to the section's PropertyChanged event and copies its Method into
 * SMaxMethod. A changed SMaxMethod is written back to the section, and a Method changed on the
 * section is copied back into SMaxMethod, so the two stay in step in both directions. Every write
 * to the model runs inside an undo/redo transaction.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.ObjectCloner;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using Lantaria.Configurators.Common.Views.FrequencySpan;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.FrequencySpan;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2DualShaftRelativeProcessingViewModel : Mpc4g2ProtectionSectionViewModel
{
    public Mpc4g2DualChannel Channel
    {
        get => GetValue<Mpc4g2DualChannel>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Recomputed when Channel changes; it is null when Channel is null or when the channel's
    /// processing block is of another type.
    /// </summary>
    [DependsOnProperty(nameof(Channel))]
    public Mpc4g2DualShaftRelativeProcessingBlock ProcessingBlock => Channel?.ProcessingBlock as Mpc4g2DualShaftRelativeProcessingBlock;
    
    public Mpc4g2SMaxMethod SMaxMethod
    {
        get => GetValue<Mpc4g2SMaxMethod>();
        set => SetValue(value);
    }
    
    public Mpc4g2DualShaftRelativeProcessingBlockProtectionSection ProtectionSection
    {
        get => GetValue<Mpc4g2DualShaftRelativeProcessingBlockProtectionSection>();
        set => SetValue(value);
    }
    
    private readonly IDialogService _dialogService;
    private readonly Mpc4g2SElteToEntityFactoryFactory _sElteToEntityFactoryFactory;

    public AsyncDelegateCommand FrequencySpanOpenCommand { get; }

    public Mpc4g2DualShaftRelativeProcessingViewModel(Mpc4g2DualShaftRelativeProcessingBlockProtectionSection protectionSection,  IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
    {
        // ProtectionSection is set first, which subscribes to the section and syncs SMaxMethod
        // from it. Channel is then cast from the section's block, so a channel that is not a
        // Mpc4g2DualChannel throws InvalidCastException here.
        ProtectionSection = protectionSection;
        Channel = (Mpc4g2DualChannel)protectionSection.ProcessingBlock.Channel;

        FrequencySpanOpenCommand = new AsyncDelegateCommand(FrequencySpanOpen);

        // The services are resolved only after the properties are set. The SMaxMethod sync during
        // construction already equals the section's Method, so the SMaxMethod branch never reaches
        // the factory while it is still null.
        _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
        _sElteToEntityFactoryFactory = PrismServiceProvider.Instance.GetService<Mpc4g2SElteToEntityFactoryFactory>();
    }

    private async Task FrequencySpanOpen()
    {
        // Unlike ProcessingBlock, this cast throws if the block is of another type. The parameters
        // come from the X block's protection, and a clone is edited so that cancelling the dialog
        // leaves the original untouched.
        var dynamicProcessingBlock = (Mpc4g2DualShaftRelativeProcessingBlock)Channel.ProcessingBlock;
        var initialFrequencySpanParameters = dynamicProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanParameters;
        var tempFrequencySpanParameters = initialFrequencySpanParameters.Clone();
        // The clone is given the original's Parent so that it sits under the same owner while it
        // is being edited.
        tempFrequencySpanParameters.Parent = initialFrequencySpanParameters.Parent;

        var dialogViewModel = new FrequencySpanDialogViewModel(tempFrequencySpanParameters, ProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanIso2954CompatibleAvailable, ProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanNotchFilterAvailable, ProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanHighPassAvailable, Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation, null, IsNonEditable);

        // The transaction is opened before the dialog is shown and is committed only when the
        // dialog returns true. On false or null, it is disposed uncommitted when the method ends.
        using var tr= UndoRedoManager.Instance.StartTransaction(string.Format(FrequencySpanParametersModified, Channel.ProcessingBlock.Name)); 
        if (_dialogService.ShowCustomDialog(dialogViewModel) == true)
        {
            // Accepted values are handed to the block's protection through
            // SetFrequencySpanParametersToSingleChannels.
            dynamicProcessingBlock.Protection.SetFrequencySpanParametersToSingleChannels(tempFrequencySpanParameters);
            tr.Commit();
        }
    }
    
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
    
        switch (propertyName)
        {
            case nameof(ProtectionSection):
                // The handler is removed before it is added, so the same section never gets it
                // twice.
                UnsubscribeFromProtectionSectionPropertyChanged(ProtectionSection);

                if (newValue is Mpc4g2DualShaftRelativeProcessingBlockProtectionSection newProtectionSection)
                {
                    SubscribeToProtectionSectionPropertyChanged(newProtectionSection);
                    // The section's Method is pulled into SMaxMethod. Because the two are then
                    // equal, the SMaxMethod case below makes no change.
                    SMaxMethod = newProtectionSection.Method;
                }
                break;
                
            case nameof(SMaxMethod):
                // The inequality check ends the round trip. Writing Method below raises
                // PropertyChanged, the handler sets SMaxMethod to the same value, and this branch
                // then does nothing.
                if (ProtectionSection != null && ProtectionSection.Method.Equals(SMaxMethod) == false)
                {
                    using Transaction tr = UndoRedoManager.Instance.StartTransaction(string.Format(Mpc4g2DualShaftRelativeProcessing_CalculationMethodModified, ProtectionSection.SElteToEntity.Name));
                    // The factory rebuilds the entity for the new method from the current entity
                    // before Method is updated, so both changes land in one undoable step.
                    ProtectionSection.SElteToEntity = _sElteToEntityFactoryFactory.CreateEntity(SMaxMethod, ProtectionSection.SElteToEntity);
                    ProtectionSection.Method = SMaxMethod;
                    tr.Commit();
                    
                }
                break;
        }
    }
    
    private void OnProtectionSectionPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only Method changes are mirrored into the view model; changes to any other section
        // property are ignored.
        if (e.PropertyName == nameof(ProtectionSection.Method))
        {
            if (sender is Mpc4g2DualShaftRelativeProcessingBlockProtectionSection protectionSection)
            {
                SMaxMethod = protectionSection.Method;
            }
        }
    }
    
    private void SubscribeToProtectionSectionPropertyChanged(Mpc4g2DualShaftRelativeProcessingBlockProtectionSection dualShaftRelativeProcessingBlockProtectionSection)
    {
        // A null section is skipped.
        if (dualShaftRelativeProcessingBlockProtectionSection != null)
        {
            dualShaftRelativeProcessingBlockProtectionSection.PropertyChanged += OnProtectionSectionPropertyChanged;
        }
    }
    
    private void UnsubscribeFromProtectionSectionPropertyChanged(Mpc4g2DualShaftRelativeProcessingBlockProtectionSection dualShaftRelativeProcessingBlockProtectionSection)
    {
        // A null section is skipped.
        if (dualShaftRelativeProcessingBlockProtectionSection != null)
        {
            dualShaftRelativeProcessingBlockProtectionSection.PropertyChanged -= OnProtectionSectionPropertyChanged;
        }
    }
}
