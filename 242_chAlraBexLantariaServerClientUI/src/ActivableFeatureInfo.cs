using System.Linq;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Server.Client.UI;

/// <summary>
/// This class describes a feature that may be switched on or off.
/// </summary>
public class ActivableFeatureInfo : LantariaViewModel
{
    private readonly ICoreComponent _coreComponent;
    private readonly ICoreManager _coreManager;
    private readonly IApplicationEnvironmentService _applicationEnvironmentService;

    /// <summary>
    /// Gets the name of the feature.
    /// </summary>
    public string FeatureName
    {
        get { return GetValue<string>(); }
        set { SetValue(value); }
    }

    /// <summary>
    /// Indicates if the feature is currently enabled or not.
    /// </summary>
    public bool FeatureEnabled
    {
        get { return GetValue<bool>(); }
        set
        {
            // SetEnabled runs only on an actual change, so reassigning the same value does not
            // call the core manager again.
            if (SetValue(value))
            {
                SetEnabled(value);
            }
            // Raised even when the value is unchanged, so the switch re-evaluates
            // CanSwitchFeatureActivation.
            SwitchFeature.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// The command to switch the feature on or off.
    /// </summary>
    public DelegateCommand SwitchFeature { get; }

    /// <summary>
    /// Contains those <see cref="ComponentState"/> values which indicate an enabled core component
    /// </summary>
    private readonly ComponentState[] _enabledStates = [ComponentState.Initialized, ComponentState.Running];

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivableFeatureInfo"/> class.
    /// </summary>
    /// <param name="coreComponent">The core component.</param>
    /// <param name="coreManager">The core manager.</param>
    public ActivableFeatureInfo(ICoreComponent coreComponent, ICoreManager coreManager)
    {
        if (coreComponent == null) throw new ArgumentNullException(nameof(coreComponent));
        if (coreManager == null) throw new ArgumentNullException(nameof(coreManager));

        _coreComponent = coreComponent;
        _coreManager = coreManager;
        SwitchFeature = new DelegateCommand(SwitchFeatureActivation, CanSwitchFeatureActivation);

        _applicationEnvironmentService =
            PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();

        FeatureName = coreComponent.ComponentId.Name;
        // Subscribed before the first SetComponentState, so later state changes reach the view.
        // Deactivate removes the handler.
        _coreComponent.StateChanged += OnCoreComponentStateChanged;
        SetComponentState();
    }

    /// <summary>
    /// Cleans up all aggregated objects.
    /// </summary>
    public override void Deactivate()
    {
        base.Deactivate();
        // Without unsubscribing, the core component's event keeps this object reachable.
        _coreComponent.StateChanged -= OnCoreComponentStateChanged;
    }

    /// <summary>
    /// Determines whether the feature activation can be switched.
    /// </summary>
    /// <returns>
    /// True if the core component is initialized or stopped; otherwise, false
    /// </returns>
    private bool CanSwitchFeatureActivation()
    {
        // State is read fresh on each query. Running counts as enabled but cannot be switched from
        // here.
        var state = _coreComponent.State;
        return
            state == ComponentState.Initialized ||
            state == ComponentState.Stopped;
    }

    /// <summary>
    /// Switches the feature activation.
    /// </summary>
    private void SwitchFeatureActivation()
    {
        FeatureEnabled = !FeatureEnabled;
    }

    /// <summary>
    /// Sets the enabled state by using the <see cref="ICoreManager"/> to either initialize or
    /// shutdown the actor System.
    /// </summary>
    /// <param name="value">
    /// When true, the feature will be turned on, otherwise, it will be turned off.
    /// </param>
    private async void SetEnabled(bool value)
    {
        if (value)
        {
            if (!await MonitoredTask<bool>.ExecuteTask(
                    () => _coreManager.SetCoreComponentState(_coreComponent, true), "Switch Feature On"))
            {
                // When switching on yields false, the flag is restored through SetValue directly,
                // so the setter and SetEnabled are not re-entered.
                SetValue(false, nameof(FeatureEnabled));
            }
        }
        else
        {
            // Switching off has no result check. The flag changes again only through a later
            // StateChanged.
            await MonitoredTask.ExecuteTask(() => _coreManager.SetCoreComponentState(_coreComponent, false), "Switch Feature Off");
        }
    }

    private void OnCoreComponentStateChanged(ICoreComponent sender, EventArgs args)
    {
        SetComponentState();
    }

    private void SetComponentState()
    {
        // Marshalled through DispatcherInvoke so the bound view is updated on the dispatcher,
        // whatever thread raised StateChanged.
        _applicationEnvironmentService.DispatcherInvoke(() =>
        {
            var state = _coreComponent.State;

            // Written with SetValue, not the property, so mirroring the component state never
            // calls SetEnabled back into the core manager.
            SetValue(_enabledStates.Contains(state), nameof(FeatureEnabled));
            SwitchFeature.RaiseCanExecuteChanged();
        });
    }
}
