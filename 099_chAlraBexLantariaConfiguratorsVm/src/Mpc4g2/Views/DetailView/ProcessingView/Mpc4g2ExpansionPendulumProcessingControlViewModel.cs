using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2ExpansionPendulumProcessingControlViewModel : LantariaViewModel
    {
        public bool IsNonEditable
        {
            get { return GetValue<bool>(nameof(IsNonEditable)); }
            set { SetValue(value, nameof(IsNonEditable)); }
        }

        public Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase ProtectionSection
        {
            get { return GetValue<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase>(nameof(ProtectionSection)); }
            set { SetValue(value, nameof(ProtectionSection)); }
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
    }
}
