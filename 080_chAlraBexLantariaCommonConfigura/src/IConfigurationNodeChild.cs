using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public interface IConfigurationNodeChild : INotifyPropertyChanged
    {
        IConfigurationNode Parent { get; set; }

        void HandleParentChainChanged();
    }
}
