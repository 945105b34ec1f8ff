using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public sealed class XmcVectorDataTableDefinition : XmcDataTableDefinition
	{
		public const string Amplitude = "Amplitude";

		public const string Phase = "Phase";

		public static XmcVectorDataTableDefinition Instance { get; } = new XmcVectorDataTableDefinition();

		public override string TableName => "DataValuesXmcVector";

		public override Type EntityType => typeof(XmcMachineVectorDataEntity);

		private XmcVectorDataTableDefinition()
			: base(
				new DataTableColumn(Timestamp, typeof(DateTime)),
				new DataTableColumn(Id, typeof(Guid)),
				new DataTableColumn(ConfigurationRevision, typeof(int)),
				new DataTableColumn(Amplitude, typeof(float)),
				new DataTableColumn(Phase, typeof(float)),
				new DataTableColumn(Severitylevel, typeof(byte)),
				new DataTableColumn(Flags, typeof(uint)),
				new DataTableColumn(SpeedValue, typeof(float)))
		{
		}
	}
}
