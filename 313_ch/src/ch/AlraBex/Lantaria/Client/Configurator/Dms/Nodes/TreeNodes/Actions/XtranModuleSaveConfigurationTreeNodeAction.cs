/*
 * Save-as action for Xtran modules; the base class drives the saving, and this class supplies the
 * Xtran device writer and validator.
 */
using System.IO;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.Actions
{
	internal class XtranModuleSaveConfigurationTreeNodeAction : SaveConfigurationTreeNodeActionBase<DmsXtranModule>
	{
		public XtranModuleSaveConfigurationTreeNodeAction() : base("Configure.Save configuration as...")
		{
		}

		protected override void WriteForDevice(DmsXtranModule module, Stream stream)
		{
			XtranDeviceConfiguration.WriteForDevice(module, stream);
		}

		/// <summary>
		/// The boolean from Validate is not returned; only the error list reaches the base class.
		/// </summary>
		protected override void Validate(XDocument document, out System.Collections.Generic.IEnumerable<Lantaria.Configuration.Serialization.ValidationError> result)
		{
			XtranDeviceConfiguration.Instance.Validate(document, out result);
		}
	}
}
