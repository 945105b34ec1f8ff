using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public sealed class XmcFullSpectrumTableDefinition : XmcDataTableDefinition
	{
		public static XmcFullSpectrumTableDefinition Instance { get; } = new XmcFullSpectrumTableDefinition();

		public override string TableName => "DataValuesXmcFullSpectrum";

		public override Type EntityType => typeof(XmcFullSpectrumDataEntity);

		public override IEnumerable<ForeignKeyConstraint> ForeignKeyConstrainsts => new[]
		{
			new ForeignKeyConstraint(XmcSpectrumTableDefinition.Instance, new[] { Timestamp, "XId", "XRevision" }, new[] { Timestamp, Id, ConfigurationRevision }),
			new ForeignKeyConstraint(XmcSpectrumTableDefinition.Instance, new[] { Timestamp, "YId", "YRevision" }, new[] { Timestamp, Id, ConfigurationRevision })
		};

		private XmcFullSpectrumTableDefinition()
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
