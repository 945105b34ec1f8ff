using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2InitialGapCalculatorViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        public Mpc4g2InitialGapCalculatorViewModel(Mpc4g2ExpansionTaperProcessingBlockProtectionSection protectionSection)
        {
            ProtectionSection = protectionSection;
            ExpansionRange = protectionSection?.ExpansionRange;
        }

        public Mpc4g2ExpansionTaperProcessingBlockProtectionSection ProtectionSection { get; }

        public PhysicalValueRange ExpansionRange
        {
            get => GetValue<PhysicalValueRange>(nameof(ExpansionRange));
            set => SetValue(value, nameof(ExpansionRange));
        }

        public PhysicalValue XUpperInitialGapLimit
        {
            get => GetValue<PhysicalValue>(nameof(XUpperInitialGapLimit));
            private set => SetValue(value, nameof(XUpperInitialGapLimit));
        }

        public PhysicalValue XLowerInitialGapLimit
        {
            get => GetValue<PhysicalValue>(nameof(XLowerInitialGapLimit));
            private set => SetValue(value, nameof(XLowerInitialGapLimit));
        }

        public PhysicalValue YUpperInitialGapLimit
        {
            get => GetValue<PhysicalValue>(nameof(YUpperInitialGapLimit));
            private set => SetValue(value, nameof(YUpperInitialGapLimit));
        }

        public PhysicalValue YLowerInitialGapLimit
        {
            get => GetValue<PhysicalValue>(nameof(YLowerInitialGapLimit));
            private set => SetValue(value, nameof(YLowerInitialGapLimit));
        }

        public bool? DialogResult
        {
            get => GetValue<bool?>(nameof(DialogResult));
            set => SetValue(value, nameof(DialogResult));
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(ExpansionRange) && ProtectionSection != null && ExpansionRange != null)
            {
                ProtectionSection.GetInitialGapLimits(ExpansionRange, out var xUpperInitialGapLimit, out var xLowerInitialGapLimit, out var yUpperInitialGapLimit, out var yLowerInitialGapLimit);
                XUpperInitialGapLimit = xUpperInitialGapLimit;
                XLowerInitialGapLimit = xLowerInitialGapLimit;
                YUpperInitialGapLimit = yUpperInitialGapLimit;
                YLowerInitialGapLimit = yLowerInitialGapLimit;
            }
        }
    }
}
