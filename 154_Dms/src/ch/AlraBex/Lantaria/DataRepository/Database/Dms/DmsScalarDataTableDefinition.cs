using System;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	public sealed class DmsScalarDataTableDefinition : ColumnsDataTableDefinition
	{
		public static DmsScalarDataTableDefinition Instance { get; } = new DmsScalarDataTableDefinition();

		public override string TableName => "DataValuesDmsScalar";

		public override Type EntityType => typeof(IDmsScalarDataEntity);

		private DmsScalarDataTableDefinition()
			: base(
				new DataTableColumn("Timestamp", typeof(DateTime)),
				new DataTableColumn("ID", typeof(Guid)),
				new DataTableColumn("Revision", typeof(int)),
				new DataTableColumn("Value", typeof(float)),
				new DataTableColumn("SeverityLevel", typeof(byte)),
				new DataTableColumn("SpeedValue", typeof(float)),
				new DataTableColumn("Priority", typeof(int)),
				new DataTableColumn("Flags", typeof(uint)))
		{
		}
	}
}
