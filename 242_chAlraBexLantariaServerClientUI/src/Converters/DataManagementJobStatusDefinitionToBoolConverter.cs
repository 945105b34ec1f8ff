using System;
using System.Globalization;
using System.Windows.Data;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Client.UI.Converters
{
	public class DataManagementJobStatusDefinitionToBoolConverter : IValueConverter
	{
		public bool TrueIfStatusIsFinished { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			bool isFinished = DataManagementJobImageSources.IsFinished(value as DataManagementJobStatusDefinition);
			return TrueIfStatusIsFinished ? isFinished : !isFinished;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
