namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal enum CultureProfileTable
	{
		Generic
	}
}
