using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.SystemManagement;
using ServerManagementTexts = ch.AlraBex.Lantaria.Localization.Common.ServerManagement;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Wizard.SaveAsServer
{
	public class CaptureCreateHdfService : CreateHdfService
	{
		private static readonly TimeSpan CONNECTION_TIMEOUT = TimeSpan.FromMinutes(1.0);

		protected override void ConnectToServer(OperationInfo operation, object parameters)
		{
			ConnectToServerUsingDiscovery(Action.InstanceName, CONNECTION_TIMEOUT, CheckUserCancellation);
			if (ServerDataInterface == null)
			{
				throw new DatabaseManagementException(string.Format(ServerManagementTexts.ErrorExecutionStepErrorMessage, operation.Text));
			}
		}

		protected override void SaveConfiguration(OperationInfo operation, object parameters)
		{
			if (Action.RenewIds)
			{
				Action.Configuration.RenewIds();
			}
			new ServerDataInterfaceProjectConfigurationSource(ServerDataInterface).Save(Action.Configuration);
		}
	}
}
