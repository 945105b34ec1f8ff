using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public sealed class XmcFrequencyLineDataTableDefinition : XmcDataTableDefinition
	{
		public const string Amplitude = "Amplitude";

		public const string Frequency = "Frequency";

		public static XmcFrequencyLineDataTableDefinition Instance { get; } = new XmcFrequencyLineDataTableDefinition();

		public override string TableName => "DataValuesXmcFrequencyLine";

		public override Type EntityType => typeof(XmcMachineFrequencyLineDataEntity);

		private XmcFrequencyLineDataTableDefinition()
			: base(
				new DataTableColumn(Timestamp, typeof(DateTime)),
				new DataTableColumn(Id, typeof(Guid)),
				new DataTableColumn(ConfigurationRevision, typeof(int)),
				new DataTableColumn(Amplitude, typeof(float)),
				new DataTableColumn(Frequency, typeof(float)),
				new DataTableColumn(Severitylevel, typeof(byte)),
				new DataTableColumn(Flags, typeof(uint)),
				new DataTableColumn(SpeedValue, typeof(float)))
		{
		}
	}
}
