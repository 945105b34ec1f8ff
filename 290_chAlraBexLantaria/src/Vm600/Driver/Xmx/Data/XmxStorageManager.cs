using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data
{
	public class XmxStorageManager
	{
		public XmxStorageManager(XmxClockConverter clockConverter, DataEntity dataEntity)
		{
			ClockConverter = clockConverter;
			DataEntity = dataEntity;
		}

		public XmxClockConverter ClockConverter { get; }

		public DataEntity DataEntity { get; }
	}
}
