namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal enum ChannelProcessingReferenceSelectionEnum
	{
		Alrabex,
		Generic
	}
}
