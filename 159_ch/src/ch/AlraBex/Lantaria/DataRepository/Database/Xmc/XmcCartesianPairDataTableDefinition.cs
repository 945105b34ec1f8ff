using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public sealed class XmcCartesianPairDataTableDefinition : XmcDataTableDefinition
	{
		public const string XValueColumnName = "X";

		public const string YValueColumnName = "Y";

		public static XmcCartesianPairDataTableDefinition Instance { get; } = new XmcCartesianPairDataTableDefinition();

		public override string TableName => "DataValuesXmcCartesianPair";

		public override Type EntityType => typeof(XmcMachineCartesianPairDataEntity);

		private XmcCartesianPairDataTableDefinition()
			: base(
				new DataTableColumn(Timestamp, typeof(DateTime)),
				new DataTableColumn(Id, typeof(Guid)),
				new DataTableColumn(ConfigurationRevision, typeof(int)),
				new DataTableColumn(XValueColumnName, typeof(float)),
				new DataTableColumn(YValueColumnName, typeof(float)),
				new DataTableColumn(Severitylevel, typeof(byte)),
				new DataTableColumn(Flags, typeof(uint)),
				new DataTableColumn(SpeedValue, typeof(float)))
		{
		}
	}
}
