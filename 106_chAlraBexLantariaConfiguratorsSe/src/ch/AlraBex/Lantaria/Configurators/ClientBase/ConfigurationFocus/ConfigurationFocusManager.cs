namespace ch.AlraBex.Lantaria.Configurators.ClientBase.ConfigurationFocus;

public class ConfigurationFocusManager
{
    public static ConfigurationFocusManager Instance { get; } = new ConfigurationFocusManager();

    public ConfigurationFocusTarget CurrentTarget { get; private set; }

    public event EventHandler<ConfigurationFocusTarget> TargetFocused;

    public void FocusTarget(ConfigurationFocusTarget target)
    {
        CurrentTarget = target;
        TargetFocused?.Invoke(this, target);
    }
}
