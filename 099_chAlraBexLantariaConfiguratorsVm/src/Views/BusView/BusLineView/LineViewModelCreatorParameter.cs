using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView
{
    public class LineViewModelCreatorParameter : IViewModelCreatorParameters
    {
        public LineViewModelCreatorParameter(bool isMonitoringOnlyMode)
        {
            IsMonitoringOnlyMode = isMonitoringOnlyMode;
        }

        public bool IsMonitoringOnlyMode { get; }
    }
}
