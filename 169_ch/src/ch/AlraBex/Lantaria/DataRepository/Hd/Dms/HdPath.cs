using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
	internal static class HdPath
	{
		public const string ConfigurationDataRelativePath = HdDirectoryNames.Configuration;

		public const string ConfigurationFileName = "Configuration.xml";
	}
}
