using System;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	public sealed class DmsWaveformTableDefinition : ColumnsDataTableDefinition
	{
		public static DmsWaveformTableDefinition Instance { get; } = new DmsWaveformTableDefinition();

		public override string TableName => "DataValuesDmsWaveform";

		public override Type EntityType => typeof(IDmsWaveformDataEntity);

		private DmsWaveformTableDefinition()
			: base(
				new DataTableColumn("Timestamp", typeof(DateTime)),
				new DataTableColumn("ID", typeof(Guid)),
				new DataTableColumn("Revision", typeof(int)),
				new DataTableColumn("SeverityLevel", typeof(byte)),
				new DataTableColumn("Flags", typeof(uint)),
				new DataTableColumn("SpeedValue", typeof(float)),
				new DataTableColumn("Data", typeof(byte[])))
		{
		}
	}
}
