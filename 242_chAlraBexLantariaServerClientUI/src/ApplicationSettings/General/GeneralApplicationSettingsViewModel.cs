/*
 * Holds the state of the General settings page: an editable override for the machine name, and the
 * machine name shown to the user. The apply command clears the override and reloads the displayed
 * name from the core components server.
 */
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Servers;
using ch.AlraBex.Lantaria.Wpf.ApplicationSettings;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.General;

public class GeneralApplicationSettingsViewModel : ApplicationSettingsViewModel
{
    public string SettingsName { get; }

    public DelegateCommand MachineNameApplyCommand { get; }

    public bool CanApplyMachineName
    {
        get { return GetValue<bool>(); }
        set { SetValue(value); }
    }

    public string OverridenMachineName
    {
        get { return GetValue<string>(); }
        set { SetValue(value); }
    }

    public string MachineName
    {
        get { return GetValue<string>(); }
        private set { SetValue(value); }
    }

    public GeneralApplicationSettingsViewModel() : base("General")
    {
        SettingsName = "General";

        MachineNameApplyCommand = new DelegateCommand(ApplyNewMachineName);
    }

    /// <summary>
    /// This method clears the override text and then reads MachineName back from the server
    /// singleton. The page therefore shows whatever name the server reports, not the text that was
    /// typed.
    /// </summary>
    private void ApplyNewMachineName()
    {
        OverridenMachineName = string.Empty;
        SetValue(OverridenMachineName, nameof(OverridenMachineName));
        MachineName = OVSCoreComponentsServer.Instance.MachineName;
    }
}
