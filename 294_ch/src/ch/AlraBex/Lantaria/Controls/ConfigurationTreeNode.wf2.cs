using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using DevExpress.Data.Filtering;

namespace ch.AlraBex.Lantaria.Controls
{
	public partial class ConfigurationTreeNode
	{
		public static readonly IEnumerable<DataType> VariableDataTypes = new[] { DataType.Scalar, DataType.Vector, DataType.Phasor, DataType.FrequencyLine, DataType.Cartesian };

		public static readonly IEnumerable<DataType> SpectraDataTypes = new[] { DataType.Spectrum };

		public static readonly IEnumerable<DataType> OrbitsDataTypes = new[] { DataType.Orbit };

		public static readonly IEnumerable<DataType> AlarmsEventsDataTypes = new[] { DataType.Event, DataType.State };

		public static readonly IEnumerable<DataType> WaveformsDataTypes = new[] { DataType.Waveform, DataType.WaveformPoint };

		public void SetFilters(CriteriaOperator columnFilters, string filterText, bool showSelectedOnly, bool showSystemData)
		{
			foreach (var child in _children)
			{
				child.SetFilters(columnFilters, filterText, showSelectedOnly, showSystemData);
			}
			_filterText = filterText;
			var entity = ConfigurationNode as ILantariaEntity;
			var textMatches = !string.IsNullOrEmpty(filterText) && Name != null && Name.IndexOf(filterText, StringComparison.CurrentCultureIgnoreCase) >= 0;
			var matches = (string.IsNullOrEmpty(filterText) || textMatches)
				&& (columnFilters == null || columnFilters.Fit(GetColumnValue))
				&& (!showSelectedOnly || Checked)
				&& (showSystemData || entity == null || entity.DataDomain != DataDomain.System);
			FilterMatchesCount = (textMatches ? 1 : 0) + _children.Where(c => c.Visible).Sum(c => c.FilterMatchesCount);
			Visible = matches || _children.Any(c => c.Visible);
		}

		private object GetColumnValue(string fieldName)
		{
			switch (fieldName)
			{
				case "Name":
					return Name;
				case "DataType":
					return (ConfigurationNode as ILantariaEntity)?.DataType;
				default:
					return null;
			}
		}
	}
}
