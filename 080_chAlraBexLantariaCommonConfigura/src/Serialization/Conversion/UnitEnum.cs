namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal enum UnitEnum
	{
		Generic1In
	}
}
