namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public partial interface IXmcMultiChannelSpectrumDataEntity : IXmcSpectrumDataEntity
	{
		bool IsDataProducedByCard { get; }

		string WindowTypeInfo { get; }

		System.Collections.Generic.IEnumerable<Common.Configuration.DataEntities.ISpectrumDataEntity> SourceSpectrums { get; }
	}
}
