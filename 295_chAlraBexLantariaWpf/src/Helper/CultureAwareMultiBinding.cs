/*
 * Multi-binding that passes the current culture, captured at construction, to its converter.
 */
using System.Globalization;
using System.Windows.Data;

namespace ch.AlraBex.Lantaria.Wpf.Helper
{
	public class CultureAwareMultiBinding : MultiBinding
	{
		public CultureAwareMultiBinding()
		{
			ConverterCulture = CultureInfo.CurrentCulture;
		}
	}
}
