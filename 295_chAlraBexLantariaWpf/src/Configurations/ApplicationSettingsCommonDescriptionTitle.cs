using ch.AlraBex.Lantaria.Wpf.Properties;

namespace ch.AlraBex.Lantaria.Wpf.Configurations;

public class ApplicationSettingsCommonDescriptionTitle
{
    public string UserInterface => ApplicationSettingsStrings.ApplicationSettingsCommonDescriptionTitle_UserInterface;
}
