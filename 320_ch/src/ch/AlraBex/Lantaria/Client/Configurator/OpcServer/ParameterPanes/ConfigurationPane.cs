using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcServer.ParameterPanes
{
	public class ConfigurationPane
	{
		public static string FormatUnit(PhysicalQuantity physicalQuantity, Unit unit, OpcServerConfiguration opcServerConfiguration, IDataEntity dataEntity, bool showDefault)
		{
			if (unit != null)
			{
				return unit.Symbol;
			}
			Unit defaultUnit = dataEntity?.DefaultUnit;
			if (defaultUnit == null && physicalQuantity != null && opcServerConfiguration != null && opcServerConfiguration.Units.TryGetValue(physicalQuantity.SystemName, out var unitConfiguration))
			{
				defaultUnit = unitConfiguration.Unit;
			}
			if (defaultUnit == null)
			{
				return string.Empty;
			}
			return showDefault ? "(" + defaultUnit.Symbol + ")" : defaultUnit.Symbol;
		}

		public static string FormatQualifier(Rectifier preferredRectifier, Rectifier rectifier, bool showDefault)
		{
			if (rectifier != null)
			{
				return rectifier.GetUnicodeQualifier();
			}
			string text = preferredRectifier.GetUnicodeQualifier();
			return showDefault && text.Length > 0 ? "(" + text + ")" : text;
		}
	}
}
