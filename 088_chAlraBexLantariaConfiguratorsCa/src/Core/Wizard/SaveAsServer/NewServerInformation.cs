using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Wizard.SaveAsServer
{
	public class NewServerInformation
	{
		public string InstanceName { get; set; }

		public string Location { get; set; }

		public bool ServerCreationSucceeded { get; set; }

		public ServerDataInterface ServerDataInterface { get; set; }
	}
}
