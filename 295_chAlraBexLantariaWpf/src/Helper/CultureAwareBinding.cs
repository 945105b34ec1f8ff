/*
 * Binding that uses the current culture, taken at construction, for converter formatting.
 */
using System.Globalization;
using System.Windows.Data;

namespace ch.AlraBex.Lantaria.Wpf.Helper
{
	public class CultureAwareBinding : Binding
	{
		public CultureAwareBinding()
		{
			ConverterCulture = CultureInfo.CurrentCulture;
		}
	}
}
