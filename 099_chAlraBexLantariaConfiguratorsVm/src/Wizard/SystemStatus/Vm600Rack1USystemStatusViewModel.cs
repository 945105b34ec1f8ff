using ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView.SplitView;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus;
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.SystemStatus
{
  public class Vm600Rack1USystemStatusViewModel : Vm600SystemStatusViewModel
  {
    public Vm600Rack1USystemStatusViewModel(SystemStatusViewModelParameters parameters)
      : base(parameters)
    {
      this.SplitViewModel = new Vm600Rack1USystemLayoutSplitViewModel(parameters.HardwareDevice, parameters.SelectedDeviceChangedCallback, this.DeviceViewStatuses);
    }
  }
}
