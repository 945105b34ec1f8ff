using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public sealed class XmcFilteredOrbitTableDefinition : XmcDataTableDefinition
	{
		public static XmcFilteredOrbitTableDefinition Instance { get; } = new XmcFilteredOrbitTableDefinition();

		public override string TableName => "DataValuesXmcFilteredOrbit";

		public override Type EntityType => typeof(XmcFilteredOrbitDataEntity);

		private XmcFilteredOrbitTableDefinition()
			: base(
				new DataTableColumn(Timestamp, typeof(DateTime)),
				new DataTableColumn(Id, typeof(Guid)),
				new DataTableColumn(ConfigurationRevision, typeof(int)),
				new DataTableColumn("XAmplitude", typeof(float)),
				new DataTableColumn("XPhase", typeof(float)),
				new DataTableColumn("YAmplitude", typeof(float)),
				new DataTableColumn("YPhase", typeof(float)),
				new DataTableColumn(SpeedValue, typeof(float)),
				new DataTableColumn(Flags, typeof(uint)))
		{
		}
	}
}
