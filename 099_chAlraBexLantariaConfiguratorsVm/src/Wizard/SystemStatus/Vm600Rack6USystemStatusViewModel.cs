/*
 * Builds the system status view model for a 6U VM600 rack. It reuses the base wizard status logic
 * and then replaces the split layout view model with a rack-specific one. That view model gets the
 * parameters' hardware device and selection callback, plus the device view statuses that exist
 * once the base constructor has run.
 */
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView.SplitView;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus;
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.SystemStatus
{
  public class Vm600Rack6USystemStatusViewModel : Vm600SystemStatusViewModel
  {
    public Vm600Rack6USystemStatusViewModel(SystemStatusViewModelParameters parameters)
      : base(parameters)
    {
      this.SplitViewModel = new Vm600Rack6USystemLayoutSplitViewModel(parameters.HardwareDevice, parameters.SelectedDeviceChangedCallback, this.DeviceViewStatuses);
    }
  }
}
