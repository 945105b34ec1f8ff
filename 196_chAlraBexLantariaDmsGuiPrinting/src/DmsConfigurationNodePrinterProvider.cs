/*
 * Registers a printer provider for DMS nodes with ConfigurationNodePrinterProvider. The provider
 * hands out printers for XTran module nodes and measurement block nodes only. Registration happens
 * in the static constructor, so it runs once, before the first use of any static member of the
 * class.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.MeasurementBlocks;
using ch.AlraBex.Lantaria.Dms.Gui.Printing.Modules;
using ch.AlraBex.Lantaria.NodePrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing
{
	public class DmsConfigurationNodePrinterProvider : IConfigurationNodePrinterProvider
	{
		static DmsConfigurationNodePrinterProvider()
		{
			ConfigurationNodePrinterProvider.Register(new DmsConfigurationNodePrinterProvider());
		}

		/// <summary>
		/// Calling this empty method makes the runtime run the static constructor first, and with
		/// it the registration.
		/// </summary>
		public static void Register()
		{
		}

		bool IConfigurationNodePrinterProvider.IsSupported(Lantaria.Common.Configuration.IConfigurationNode node)
		{
			if (node is DmsXtranModule	|| node is DmsMeasurementBlock)
			{
				return true;
			}

			return false;
		}

		ConfigurationNodePrinter IConfigurationNodePrinterProvider.GetPrinter(Lantaria.Common.Configuration.IConfigurationNode node)
		{
			ConfigurationNodePrinter	printer = null;

			if (node is DmsXtranModule)
			{
				printer = new DmsXtranModuleNodePrinter(node as DmsXtranModule);
			}
			else if (node is DmsMeasurementBlock)
			{
				printer = new DmsMeasurementBlockNodePrinter(node as DmsMeasurementBlock);
			}

			// Stays null for any node that IsSupported rejects.
			return printer;
		}
	}
}
