using System.Globalization;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class XmlConverter
	{
		public static readonly CultureInfo DefaultCulture = CultureInfo.InvariantCulture;
	}
}
