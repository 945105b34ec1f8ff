namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal class DerivedPhysicalDefinition
	{
	}
}
