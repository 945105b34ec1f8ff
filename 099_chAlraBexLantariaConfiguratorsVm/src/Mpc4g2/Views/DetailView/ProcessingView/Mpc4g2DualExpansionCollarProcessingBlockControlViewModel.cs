/*
 * Backs a control that edits a dual expansion collar protection section. It derives the owning
 * dual channel, and that channel's single-channel slots, from the section. It shows a pair of
 * signs that swap when a quasi-static proximity section has its range inverted. It also offers a
 * command that opens the collar initial gap calculator for the current section. Model,
 * IsNonEditable and the three text properties are set from outside; this class only stores them.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;

using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;

using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Service;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2DualExpansionCollarProcessingBlockControlViewModel
        : LantariaViewModelWithDependencies<Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase>
    {
        #region Constants

        /// <summary>
        /// Returned by LeftSign and RightSign; which side gets which depends on RangeInverted.
        /// </summary>
        private const string SIGN_PLUS = "+";
        private const string SIGN_MINUS = "-";

        #endregion

        #region Fields

        private readonly IDialogService _dialogService;

        #endregion

        #region Properties

        public bool IsNonEditable
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public override Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase Model
        {
            get => GetValue<Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase>();
            set => SetValue(value);
        }

        /// <summary>
        /// Null if Model is not a configuration section, has no processing block, or the block's
        /// channel is not a dual channel.
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        public Mpc4g2DualChannel DualChannel
            => (Model as Mpc4g2ConfigurationSection)?.ProcessingBlock?.Channel as Mpc4g2DualChannel;

        public DelegateCommand OpenInitialGapCalculatorCommand
        {
            get => GetValue<DelegateCommand>();
            set => SetValue(value);
        }

        /// <summary>
        /// Yields an empty sequence instead of null when DualChannel is null, so consumers can
        /// always enumerate it.
        /// </summary>
        [DependsOnProperty(nameof(DualChannel))]
        public IEnumerable<Slot<Mpc4g2Channel>> SingleChannelSlots =>
            DualChannel == null
                ? Enumerable.Empty<Slot<Mpc4g2Channel>>()
                : DualChannel.GetSingleChannelSlots();

        public string ExpansionDescription
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string SensorMountingDescription
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string ExpansionText
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Minus only when Model is a quasi-static proximity section with RangeInverted true; any
        /// other model type, or a null Model, gives plus.
        /// </summary>
        [DependsOnModelProperty(nameof(Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection.RangeInverted))]
        public string LeftSign
        {
            get => Model is Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection
                       {
                           RangeInverted: true
                       }
                ? SIGN_MINUS
                : SIGN_PLUS;
        }

        /// <summary>
        /// Mirror of LeftSign: with RangeInverted true the pair reads left minus, right plus;
        /// otherwise left plus, right minus.
        /// </summary>
        [DependsOnModelProperty(nameof(Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection.RangeInverted))]
        public string RightSign
        {
            get => Model is Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection
                       {
                           RangeInverted: true
                       }
                ? SIGN_PLUS
                : SIGN_MINUS;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Takes no arguments, so the dialog service is fetched from the shared Prism service
        /// provider, and Model must be assigned afterwards.
        /// </summary>
        public Mpc4g2DualExpansionCollarProcessingBlockControlViewModel()
        {
            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
            OpenInitialGapCalculatorCommand = new DelegateCommand(OpenInitialGapCalculator);
        }

        #endregion

        #region Methods

        private void OpenInitialGapCalculator()
        {
            // Passes Model as it is when the command runs, so the calculator works on the section
            // currently shown.
            _dialogService.ShowCustomDialog(new Mpc4g2CollarInitialGapCalculatorViewModel(Model));
        }
        #endregion
    }
}
