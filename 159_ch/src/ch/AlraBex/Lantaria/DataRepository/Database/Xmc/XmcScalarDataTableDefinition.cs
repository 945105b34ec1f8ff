using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public sealed class XmcScalarDataTableDefinition : XmcDataTableDefinition
	{
		public const string Value = "Value";

		public const string Priority = "Priority";

		public static XmcScalarDataTableDefinition Instance { get; } = new XmcScalarDataTableDefinition();

		public override string TableName => "DataValuesXmcScalar";

		public override Type EntityType => typeof(IXmcScalarDataEntity);

		private XmcScalarDataTableDefinition()
			: base(
				new DataTableColumn(Timestamp, typeof(DateTime)),
				new DataTableColumn(Id, typeof(Guid)),
				new DataTableColumn(ConfigurationRevision, typeof(int)),
				new DataTableColumn(Value, typeof(float)),
				new DataTableColumn(Severitylevel, typeof(byte)),
				new DataTableColumn(Flags, typeof(uint)),
				new DataTableColumn(Priority, typeof(int)),
				new DataTableColumn(SpeedValue, typeof(float)))
		{
		}
	}
}
