using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring
{
	public static class CmParsingHelper
	{
		public const string StringParser = XmlUpgradeNodeTypeHelper.STRING_TYPE;

		public static string ParseCmSpectrumFunction(int? function)
		{
			if (!function.HasValue)
			{
				return null;
			}
			return ((CmSpectrumFunction)function.Value).ToString();
		}
	}
}
