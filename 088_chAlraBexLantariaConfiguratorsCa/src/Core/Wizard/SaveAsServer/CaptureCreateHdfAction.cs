using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.SystemManagement;
using ch.AlraBex.Lantaria.SystemManagement.Actions;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Wizard.SaveAsServer
{
	public class CaptureCreateHdfAction : CreateHdfAction
	{
		private readonly CaptureCreateHdfService _service = new CaptureCreateHdfService();

		public CaptureCreateHdfAction(LantariaConfiguration configuration)
			: base(configuration, false, true)
		{
		}

		protected override CreateHdfService Service => _service;
	}
}
