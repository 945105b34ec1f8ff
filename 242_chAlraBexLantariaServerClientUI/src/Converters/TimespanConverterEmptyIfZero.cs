using System;
using System.Globalization;
using System.Windows.Data;

namespace ch.AlraBex.Lantaria.Server.Client.UI.Converters
{
	public class TimespanConverterEmptyIfZero : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is TimeSpan timeSpan)
			{
				if (timeSpan == TimeSpan.Zero)
				{
					return string.Empty;
				}
				return TimeSpan.FromSeconds(Math.Round(timeSpan.TotalSeconds)).ToString("c", culture ?? CultureInfo.CurrentCulture);
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
