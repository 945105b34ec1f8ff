/*
 * Wraps a dual-rotor expansion collar protection section for the processing detail view, passing
 * the non-editable flag to the base view model and keeping the section in the base's named value
 * store.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2DualRotorExpansionCollarViewModel : Mpc4g2ProtectionSectionViewModel
{
    #region Constructors

    /// <summary>
    /// The base initializer reads parameters.IsNonEditable before the body runs, so a null
    /// parameters object throws before the section check is reached.
    /// </summary>
    public Mpc4g2DualRotorExpansionCollarViewModel(Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection protectionSection, IsNonEditableViewModelCreatorParameters parameters)
        : base(parameters.IsNonEditable)
    {
        if (protectionSection == null)
            throw new ArgumentNullException(nameof(protectionSection));

        ProcessingBlockProtectionSection = protectionSection;
    }

    #endregion Constructors

    #region Properties

    public Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection ProcessingBlockProtectionSection
    {
        // The getter and setter both use the property name as the store key, so they must keep the
        // same key.
        get => GetValue<Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection>(nameof(ProcessingBlockProtectionSection));
        set => SetValue(value, nameof(ProcessingBlockProtectionSection));
    }

    #endregion Properties
}
