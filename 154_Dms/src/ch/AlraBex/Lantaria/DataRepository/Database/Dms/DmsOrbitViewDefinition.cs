using System;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	public sealed class DmsOrbitViewDefinition : ColumnsDataTableDefinition
	{
		public static DmsOrbitViewDefinition Instance { get; } = new DmsOrbitViewDefinition();

		public override string TableName => "DataValuesDmsOrbit";

		public override Type EntityType => typeof(IDmsUnfilteredOrbitDataEntity);

		private DmsOrbitViewDefinition()
			: base(
				new DataTableColumn("Timestamp", typeof(DateTime)),
				new DataTableColumn("ID", typeof(Guid)),
				new DataTableColumn("Revision", typeof(int)),
				new DataTableColumn("SeverityLevel", typeof(byte)),
				new DataTableColumn("Flags", typeof(uint)),
				new DataTableColumn("SpeedValue", typeof(float)),
				new DataTableColumn("XData", typeof(byte[])),
				new DataTableColumn("YData", typeof(byte[])))
		{
		}
	}
}
