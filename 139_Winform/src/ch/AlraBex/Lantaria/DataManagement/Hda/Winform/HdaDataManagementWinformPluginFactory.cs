/*
 * Factory named after the HDA resource name. CreatePlugin always returns the same shared plugin
 * instance rather than a new one.
 */
using ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform
{
	public sealed class HdaDataManagementWinformPluginFactory : IDataManagementWinformPluginFactory
	{
        public string FactoryName => Resource.Hda_Name;

		public IDataManagementWinformPlugin CreatePlugin()
		{
		    return HdaDataManagementWinformPlugin.Instance;
		}
	}
}
