/*
 * Describes a one-step export wizard in which the hardware device to export is chosen.
 * ExportInformation carries the preselected device and all candidate devices. The single
 * system-selection step shows a SelectSystemViewModel bound to these values.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SelectSystem;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using System.Collections.Generic;
using System.Linq;
using ExportTexts = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.Export;

namespace ch.AlraBex.Lantaria.Configurators.Common.Export.Wizard
{

	public class ExportInformation : ISelectSystemInformation
	{
		public HardwareDevice SelectedHardwareDevice { get; set; }
		public IEnumerable<HardwareDevice> AllHardwareDevices { get; set; }

		public ExportInformation(HardwareDevice selectedHardwareDevice, IEnumerable<HardwareDevice> allHardwareDevices)
		{
			SelectedHardwareDevice = selectedHardwareDevice;
			AllHardwareDevices = allHardwareDevices;
		}
	}

	public static class ExportWizardDescriptor
	{
		private static WizardStepDescriptor<ExportInformation> SystemSelectionStepDescriptor
		{
			get
			{
				// The page builds a new view model from the model each time it is asked. The next
				// delegate is true only when at least one hardware device exists.
				return new StaticPageWizardStepDescriptor<ExportInformation>(null, new WizardPageDescriptor<ExportInformation>((model, viewModel) =>
				{
					return new SelectSystemViewModel<ExportInformation>(viewModel, ExportTexts.SystemToExport)
					{
						Title = ExportTexts.Export_Title,
						SelectedSystem = model.SelectedHardwareDevice,
						AllSystems = model.AllHardwareDevices
					};
				}),
				session => session.ModelToFill.AllHardwareDevices.Any(),
				session =>
				{
					// With exactly one device, the delegate selects that device and returns true.
					// With two or more, it returns false and leaves the selection unchanged.
					if (session.ModelToFill.AllHardwareDevices.Count() == 1)
					{
						session.ModelToFill.SelectedHardwareDevice = session.ModelToFill.AllHardwareDevices.Single();
						return true;
					}

					return false;
				});
			}
		}

		/// <summary>
		/// The property getter creates a new step descriptor on every read; this static field reads
		/// it once, at type initialization.
		/// </summary>
		public static WizardDescriptor<ExportInformation> WizardDescriptor = new WizardDescriptor<ExportInformation>(
			SystemSelectionStepDescriptor,
			new WizardOption
			{
				Title = ExportTexts.Wizard_Title
			});
	}

}
