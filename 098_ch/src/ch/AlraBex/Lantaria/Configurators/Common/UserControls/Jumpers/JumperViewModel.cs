using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.UserControls.Jumpers
{
    public class JumperViewModel : LantariaViewModel
    {
        public JumperUsage Model
        {
            get => GetValue<JumperUsage>(nameof(Model));
            set => SetValue(value, nameof(Model));
        }

        public Orientation JumperOrientation
        {
            get => GetValue<Orientation>(nameof(JumperOrientation));
            set => SetValue(value, nameof(JumperOrientation));
        }
    }
}
