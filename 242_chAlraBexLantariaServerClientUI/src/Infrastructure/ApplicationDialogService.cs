using System.Windows;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Server.Client.Infrastructure
{
	public class ApplicationDialogService
	{
		public MessageBoxResult ShowInformationDialog(string title, string message)
		{
			return PrismServiceProvider.Instance.GetService<IDialogService>().ShowMessageBox(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
		}
	}
}
