using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Wizard.SaveAsServer
{
	public static class SaveAsServerWizardDescriptors
	{
		private static readonly WizardStepDescriptor<NewServerInformation> ServerCreationStep =
			new StaticPageWizardStepDescriptor<NewServerInformation>(null,
				new WizardPageDescriptor<NewServerInformation>((model, parent) => new ServerCreationViewModel(model, parent)));

		private static readonly WizardStepDescriptor<NewServerInformation> ServerSettingsStep =
			new StaticPageWizardStepDescriptor<NewServerInformation>(new[] { ServerCreationStep },
				new WizardPageDescriptor<NewServerInformation>((model, parent) => new ServerSettingsViewModel(model, parent)));

		public static WizardDescriptor<NewServerInformation> WizardDescriptor =>
			new WizardDescriptor<NewServerInformation>(ServerSettingsStep, new WizardOption { Title = NewServer.CreateServerWizardTitle });
	}
}
