using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc
{
	public class Loader : AbstractLoader
	{
		public override PackageIdentifier Package
		{
			get
			{
				return XmcGlobalProvider.PackageId;
			}
		}

		public override XmlDocument GetContentDefinition()
		{
			return GetContentDefinition(Assembly.GetExecutingAssembly(), "ch.AlraBex.Lantaria.Configurator.Xmc.Content.xml");
		}

		public override void Load()
		{
			AlarmFactoryManager.RegisterFactory(new XmcFixedLimitsAlarmFactory());
		}
	}
}
