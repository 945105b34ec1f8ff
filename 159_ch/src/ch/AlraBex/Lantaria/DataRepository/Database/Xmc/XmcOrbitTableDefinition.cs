using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public sealed class XmcOrbitTableDefinition : XmcDataTableDefinition
	{
		public static XmcOrbitTableDefinition Instance { get; } = new XmcOrbitTableDefinition();

		public override string TableName => "DataValuesXmcOrbit";

		public override Type EntityType => typeof(XmcOrbitDataEntity);

		public override IEnumerable<ForeignKeyConstraint> ForeignKeyConstrainsts => new[]
		{
			new ForeignKeyConstraint(XmcWaveformTableDefinition.Instance, new[] { Timestamp, "XId", "XRevision" }, new[] { Timestamp, Id, ConfigurationRevision }),
			new ForeignKeyConstraint(XmcWaveformTableDefinition.Instance, new[] { Timestamp, "YId", "YRevision" }, new[] { Timestamp, Id, ConfigurationRevision })
		};

		private XmcOrbitTableDefinition()
			: base(
				new DataTableColumn(Timestamp, typeof(DateTime)),
				new DataTableColumn(Id, typeof(Guid)),
				new DataTableColumn(ConfigurationRevision, typeof(int)),
				new DataTableColumn("XId", typeof(Guid)),
				new DataTableColumn("XRevision", typeof(int)),
				new DataTableColumn("YId", typeof(Guid)),
				new DataTableColumn("YRevision", typeof(int)))
		{
		}
	}
}
