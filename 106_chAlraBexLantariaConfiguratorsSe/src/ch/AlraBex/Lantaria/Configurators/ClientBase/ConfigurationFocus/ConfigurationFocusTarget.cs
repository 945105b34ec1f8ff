using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Configurators.ClientBase.ConfigurationFocus;

public class ConfigurationFocusTarget
{
    public IConfigurationValidable Node { get; }

    public string PropertyName { get; }

    public ConfigurationFocusTarget(IConfigurationValidable node, string propertyName)
    {
        Node = node;
        PropertyName = propertyName;
    }
}
