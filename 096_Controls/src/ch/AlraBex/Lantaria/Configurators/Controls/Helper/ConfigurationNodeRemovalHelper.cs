using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Controls.Helper;

public static class ConfigurationNodeRemovalHelper
{
    public static bool RemoveConfigurationNodeWithConfirmation(this IConfigurationNode configurationNode, IConfigurationService configurationService, IDialogService dialogService)
    {
        if (dialogService.ShowMessageBox(string.Format(Configurator.SystemTree_RemoveItemConfirmationMessage, configurationNode.Name), Configurator.SystemTree_RemoveItemConfirmationTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.Yes)
        {
            return false;
        }

        configurationService.RemoveConfigurationNode(configurationNode);
        return true;
    }
}
