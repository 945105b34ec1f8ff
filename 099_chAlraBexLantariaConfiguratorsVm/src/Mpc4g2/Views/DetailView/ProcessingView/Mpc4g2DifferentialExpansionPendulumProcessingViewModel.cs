/*
 * View model that holds one pendulum expansion protection section and four display strings, all
 * stored and read by property name through the base class's GetValue and SetValue. The constructor
 * passes the non-editable flag from the creator parameters to the base class and stores the
 * section; the four strings are left for other code to set.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2DifferentialExpansionPendulumProcessingViewModel : Mpc4g2ProtectionSectionViewModel
    {
        public Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase ProcessingBlockProtectionSection
        {
            get { return GetValue<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase>(nameof(ProcessingBlockProtectionSection)); }
            set { SetValue(value, nameof(ProcessingBlockProtectionSection)); }
        }

        public string ExpansionRangeText
        {
            get { return GetValue<string>(nameof(ExpansionRangeText)); }
            set { SetValue(value, nameof(ExpansionRangeText)); }
        }

        public string ExpansionText
        {
            get { return GetValue<string>(nameof(ExpansionText)); }
            set { SetValue(value, nameof(ExpansionText)); }
        }

        public string ExpansionDescription
        {
            get { return GetValue<string>(nameof(ExpansionDescription)); }
            set { SetValue(value, nameof(ExpansionDescription)); }
        }
        public string SensorMountingDescription
        {
            get { return GetValue<string>(nameof(SensorMountingDescription)); }
            set { SetValue(value, nameof(SensorMountingDescription)); }
        }
        
        /// <summary>
        /// Passing null for parameters throws NullReferenceException before the section is stored,
        /// because parameters.IsNonEditable is read in the base call.
        /// </summary>
        public Mpc4g2DifferentialExpansionPendulumProcessingViewModel(Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase protectionSection, IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            ProcessingBlockProtectionSection = protectionSection;
        }
    }
}
