using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public sealed class XmcWaveformTableDefinition : XmcDataTableDefinition
	{
		public static XmcWaveformTableDefinition Instance { get; } = new XmcWaveformTableDefinition();

		public override string TableName => "DataValuesXmcWaveform";

		public override Type EntityType => typeof(XmcWaveformDataEntity);

		private XmcWaveformTableDefinition()
			: base(
				new DataTableColumn(Timestamp, typeof(DateTime)),
				new DataTableColumn(Id, typeof(Guid)),
				new DataTableColumn(ConfigurationRevision, typeof(int)),
				new DataTableColumn("Value", typeof(byte[])),
				new DataTableColumn("WaveformSize", typeof(int)),
				new DataTableColumn("SamplingMode", typeof(byte)),
				new DataTableColumn("Bandwidth", typeof(float)),
				new DataTableColumn("HasSpeed", typeof(bool)),
				new DataTableColumn("StartSpeedValue", typeof(float)),
				new DataTableColumn("EndSpeedValue", typeof(float)),
				new DataTableColumn("StartDeltaTime", typeof(float)),
				new DataTableColumn("EndDeltaTime", typeof(float)),
				new DataTableColumn("StartSamplingFrequency", typeof(float)),
				new DataTableColumn("EndSamplingFrequency", typeof(float)),
				new DataTableColumn("StartDcValue", typeof(float)),
				new DataTableColumn("EndDcValue", typeof(float)),
				new DataTableColumn("StartCmvValue", typeof(float)),
				new DataTableColumn("EndCmvValue", typeof(float)),
				new DataTableColumn("PointCountPerRotation", typeof(int)),
				new DataTableColumn(Flags, typeof(uint)))
		{
		}
	}
}
