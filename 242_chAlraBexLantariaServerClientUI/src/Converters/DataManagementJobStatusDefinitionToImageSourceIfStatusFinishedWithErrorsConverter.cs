using System;
using System.Globalization;
using System.Windows.Data;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Client.UI.Converters
{
	public class DataManagementJobStatusDefinitionToImageSourceIfStatusFinishedWithErrorsConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			DataManagementJobStatusDefinition status = value as DataManagementJobStatusDefinition;
			if (status == null || !status.Equals(DataManagementJobStatusDefinition.Error))
			{
				return null;
			}
			return DataManagementJobImageSources.GetStatusImage(status);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
