namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public partial interface IXmcSpectrumDataEntity
	{
		PhysicalValue MeasuredMinValue { get; }

		PhysicalValue MeasuredMaxValue { get; }
	}
}
