/*
 * Holds the protection section of a dual expansion collar processing block for the differential
 * expansion collar view and passes editability on to the base class.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2DualDifferentialExpansionCollarViewModel : Mpc4g2ProtectionSectionViewModel
    {
        #region Properties

        public Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase ProcessingBlockProtectionSection
        {
            get => GetValue<Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase>();
            set => SetValue(value);
        }

        #endregion

        #region Constructors

        public Mpc4g2DualDifferentialExpansionCollarViewModel(
            Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase protectionSection,
            IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            // A null section is rejected here, so the property is non-null once construction
            // succeeds.
            ProcessingBlockProtectionSection = protectionSection
                ?? throw new ArgumentNullException(nameof(protectionSection));
        }

        #endregion
    }
}
