using System;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	public sealed class DmsFrequencyLineDataTableDefinition : ColumnsDataTableDefinition
	{
		public static DmsFrequencyLineDataTableDefinition Instance { get; } = new DmsFrequencyLineDataTableDefinition();

		public override string TableName => "DataValuesDmsFrequencyLine";

		public override Type EntityType => typeof(IDmsFrequencyLineDataEntity);

		private DmsFrequencyLineDataTableDefinition()
			: base(
				new DataTableColumn("Timestamp", typeof(DateTime)),
				new DataTableColumn("ID", typeof(Guid)),
				new DataTableColumn("Revision", typeof(int)),
				new DataTableColumn("Amplitude", typeof(float)),
				new DataTableColumn("Frequency", typeof(float)),
				new DataTableColumn("SeverityLevel", typeof(byte)),
				new DataTableColumn("Flags", typeof(uint)),
				new DataTableColumn("SpeedValue", typeof(float)))
		{
		}
	}
}
