using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Wizard.SaveAsServer
{
	public class ServerSettingsViewModel : LantariaWizardPageViewModel<NewServerInformation>
	{
		private readonly NewServerInformation _model;

		public ServerSettingsViewModel(NewServerInformation model, LantariaWizardViewModel<NewServerInformation> parentViewModel)
			: base(parentViewModel)
		{
			_model = model;
			Title = NewServer.CreateServerWizardTitle;
			InstanceName = model.InstanceName;
			Location = model.Location;
		}

		public string InstanceName
		{
			get => GetValue<string>(nameof(InstanceName));
			set
			{
				SetValue(value, nameof(InstanceName));
				_model.InstanceName = value;
				RefreshAllowNext();
			}
		}

		public string Location
		{
			get => GetValue<string>(nameof(Location));
			set
			{
				SetValue(value, nameof(Location));
				_model.Location = value;
				RefreshAllowNext();
			}
		}

		private void RefreshAllowNext()
		{
			AllowNext = LantariaServerUtilEx.IsValidServerInstanceName(InstanceName) && PathEx.IsValidAbsoluteDirectoryPath(Location, true);
		}
	}
}
