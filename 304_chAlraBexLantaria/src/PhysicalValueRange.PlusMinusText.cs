using System.Globalization;

namespace ch.AlraBex.Lantaria
{
	public partial class PhysicalValueRange
	{
		public string ToString(bool isUsingPlusMinusSymbol)
		{
			return ToString(isUsingPlusMinusSymbol, false, false);
		}

		public string ToString(bool isUsingPlusMinusSymbol, bool usePlusMinusSymbol, bool compact)
		{
			string separator = compact ? ".." : " .. ";
			string text = (isUsingPlusMinusSymbol || usePlusMinusSymbol) && MinimumValue == -MaximumValue
				? "±" + MaximumValue.ToString(CultureInfo.CurrentCulture)
				: MinimumValue.ToString(CultureInfo.CurrentCulture) + separator + MaximumValue.ToString(CultureInfo.CurrentCulture);
			return $"{text} [{Unit.Symbol}]";
		}
	}
}
