using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
	public static class HydroParsingHelper
	{
		public static string ParseNumerotationDirection(byte? numerotationDirection)
		{
			if (!numerotationDirection.HasValue)
			{
				return null;
			}
			return ((RotationDirection)numerotationDirection.Value).ToString();
		}
	}
}
