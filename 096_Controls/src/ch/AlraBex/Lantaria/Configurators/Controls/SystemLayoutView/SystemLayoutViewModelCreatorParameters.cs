using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView
{
    public class SystemLayoutViewModelCreatorParameters : IViewModelCreatorParameters
    {
        public SystemLayoutViewModelCreatorParameters(bool allowToMoveDevice)
        {
            AllowToMoveDevice = allowToMoveDevice;
        }

        public bool AllowToMoveDevice { get; }
    }
}
