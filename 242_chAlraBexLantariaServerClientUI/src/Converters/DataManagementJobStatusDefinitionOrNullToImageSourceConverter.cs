using System;
using System.Globalization;
using System.Windows.Data;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Client.UI.Converters
{
	public class DataManagementJobStatusDefinitionOrNullToImageSourceConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return DataManagementJobImageSources.GetStatusImage((value as DataManagementJobStatusDefinition) ?? DataManagementJobStatusDefinition.Queued);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
