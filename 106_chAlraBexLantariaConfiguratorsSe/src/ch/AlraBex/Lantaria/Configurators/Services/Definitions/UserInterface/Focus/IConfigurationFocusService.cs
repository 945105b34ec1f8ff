/*
 * Contract for moving the configuration user interface focus to a given target.
 */
using ch.AlraBex.Lantaria.Configurators.ClientBase.ConfigurationFocus;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.UserInterface.Focus;

public interface IConfigurationFocusService
{
    void FocusTarget(ConfigurationFocusTarget target);
}
