using System;
using System.Globalization;
using System.Windows.Data;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Client.UI.Converters
{
	public class DataManagementJobTypeDefinitionToImageSourceConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return DataManagementJobImageSources.GetTypeImage(value as DataManagementJobTypeDefinition);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
