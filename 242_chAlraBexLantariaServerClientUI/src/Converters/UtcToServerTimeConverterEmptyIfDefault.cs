/*
 * Formats DateTime values in the server's time zone for one-way bindings. The default DateTime is
 * shown as an empty string, and other values are converted with the zone read from the storage
 * manager. Non-DateTime input, or a failed zone lookup, returns null.
 */
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Server.Common;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ch.AlraBex.Lantaria.Server.Client.UI.Converters
{
	public class UtcToServerTimeConverterEmptyIfDefault : IValueConverter
	{
		public UtcToServerTimeConverterEmptyIfDefault()
		{
			// Resolved once, when the converter instance is created.
			m_storageManager = PrismServiceProvider.Instance.GetService<IStorageManager>();
		}

#region IValueConverter Implementations

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is DateTime)
			{
				DateTime time = (DateTime)value;
				if (time == default(DateTime))
				{
					return string.Empty;
				}
				else
				{
					TimeZoneInfo timeZone;
					if (m_storageManager.GeneralInformationAccess.TryGetCurrentTimeZone(out timeZone))
					{
						return TimeZoneInfo.ConvertTime(time, timeZone);
					}
				}
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Conversion works in one direction only.
			throw new NotSupportedException();
		}

#endregion

        private readonly IStorageManager m_storageManager;
    }
}
