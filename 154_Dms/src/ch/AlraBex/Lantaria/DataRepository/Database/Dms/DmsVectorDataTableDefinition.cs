using System;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	public sealed class DmsVectorDataTableDefinition : ColumnsDataTableDefinition
	{
		public static DmsVectorDataTableDefinition Instance { get; } = new DmsVectorDataTableDefinition();

		public override string TableName => "DataValuesDmsVector";

		public override Type EntityType => typeof(IDmsVectorDataEntity);

		private DmsVectorDataTableDefinition()
			: base(
				new DataTableColumn("Timestamp", typeof(DateTime)),
				new DataTableColumn("ID", typeof(Guid)),
				new DataTableColumn("Revision", typeof(int)),
				new DataTableColumn("Amplitude", typeof(float)),
				new DataTableColumn("Phase", typeof(float)),
				new DataTableColumn("SeverityLevel", typeof(byte)),
				new DataTableColumn("Flags", typeof(uint)),
				new DataTableColumn("SpeedValue", typeof(float)))
		{
		}
	}
}
