using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public sealed class XmcPhasorDataTableDefinition : XmcDataTableDefinition
	{
		public const string Amplitude = "Amplitude";

		public const string Phase = "Phase";

		public const string Frequency = "Frequency";

		public static XmcPhasorDataTableDefinition Instance { get; } = new XmcPhasorDataTableDefinition();

		public override string TableName => "DataValuesXmcPhasor";

		public override Type EntityType => typeof(XmcMachinePhasorDataEntity);

		private XmcPhasorDataTableDefinition()
			: base(
				new DataTableColumn(Timestamp, typeof(DateTime)),
				new DataTableColumn(Id, typeof(Guid)),
				new DataTableColumn(ConfigurationRevision, typeof(int)),
				new DataTableColumn(Amplitude, typeof(float)),
				new DataTableColumn(Phase, typeof(float)),
				new DataTableColumn(Frequency, typeof(float)),
				new DataTableColumn(Severitylevel, typeof(byte)),
				new DataTableColumn(Flags, typeof(uint)),
				new DataTableColumn(SpeedValue, typeof(float)))
		{
		}
	}
}
