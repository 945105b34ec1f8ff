using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters
{
    public class SelectionViewModelParameters : IViewModelCreatorParameters
    {
        public SelectionViewModelParameters(Action<IConfigurationNode> selectionChangedCallback = null)
        {
            SelectionChangedCallback = selectionChangedCallback;
        }

        public Action<IConfigurationNode> SelectionChangedCallback { get; }
    }
}
