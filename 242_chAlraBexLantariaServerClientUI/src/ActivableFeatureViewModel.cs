using System.Windows.Input;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Server.Client.UI;

/// <summary>
/// Created by ActivableFeature's XAML. Both properties are pushed in from the control's dependency
/// properties.
/// </summary>
public class ActivableFeatureViewModel : LantariaViewModel
{
    /// <summary>
    /// The actvable feature info.
    /// </summary>
    public ActivableFeatureInfo ActivableFeatureInfo
    {
        get { return GetValue<ActivableFeatureInfo>(); }
        set { SetValue(value); }
    }

    /// <summary>
    /// The command to switch the underlying feature on or off.
    /// </summary>
    public ICommand SelectedCommand { get; private set; }

    /// <summary>
    /// Determines whether this instance can be edited.
    /// </summary>
    /// <value><c>true</c> if this instance can be edited; otherwise, <c>false</c>.</value>
    public bool CanBeEdited
    {
        get { return GetValue<bool>(); }
        set { SetValue(value); }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivableFeatureViewModel"/> class.
    /// </summary>
    public ActivableFeatureViewModel()
    {
        SelectedCommand = new AsyncDelegateCommand(async () =>
        {
            await MonitoredTask.ExecuteTask(() =>
            {
                // ActivableFeatureInfo stays null until the owning control sets it, so a tap
                // before then does nothing.
                if (ActivableFeatureInfo != null)
                {
                    // Toggles through the FeatureEnabled setter, so the core manager is called
                    // just as through SwitchFeature.
                    ActivableFeatureInfo.FeatureEnabled = !ActivableFeatureInfo.FeatureEnabled;
                }
            }, "User Selection Of Activation Switch");
        }, () => CanBeEdited);
    }
}
