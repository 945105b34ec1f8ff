using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	public sealed class DmsPhasorDataTableDefinition : ColumnsDataTableDefinition
	{
		public static DmsPhasorDataTableDefinition Instance { get; } = new DmsPhasorDataTableDefinition();

		public override string TableName => "DataValuesDmsPhasor";

		public override Type EntityType => typeof(IDmsPhasorDataEntity);

		public override DataType DataType => DataType.Phasor;

		private DmsPhasorDataTableDefinition()
			: base(
				new DataTableColumn("Timestamp", typeof(DateTime)),
				new DataTableColumn("ID", typeof(Guid)),
				new DataTableColumn("Revision", typeof(int)),
				new DataTableColumn("Amplitude", typeof(float)),
				new DataTableColumn("Phase", typeof(float)),
				new DataTableColumn("Frequency", typeof(float)),
				new DataTableColumn("SeverityLevel", typeof(byte)),
				new DataTableColumn("Flags", typeof(uint)),
				new DataTableColumn("SpeedValue", typeof(float)))
		{
		}
	}
}
