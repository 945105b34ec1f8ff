namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public partial interface IXmcMultiChannelSpectrumDataEntity
	{
		XmcMeasurementMode MeasurementMode { get; }
	}
}
