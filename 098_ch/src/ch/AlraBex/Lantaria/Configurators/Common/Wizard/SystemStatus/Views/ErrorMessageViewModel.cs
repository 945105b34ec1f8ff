using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;

public class ErrorMessageViewModel
{
    public IConnectableDevice Device { get; }

    public string ErrorMessage { get; }

    public ErrorMessageViewModel(IConnectableDevice device, string errorMessage)
    {
        Device = device;
        ErrorMessage = errorMessage;
    }
}
