using System;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	public sealed class DmsSpectrumTableDefinition : ColumnsDataTableDefinition
	{
		public static DmsSpectrumTableDefinition Instance { get; } = new DmsSpectrumTableDefinition();

		public override string TableName => "DataValuesDmsSpectrum";

		public override Type EntityType => typeof(IDmsSpectrumDataEntity);

		private DmsSpectrumTableDefinition()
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
