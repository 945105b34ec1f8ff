namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal class ChannelDefinitionProcessing
	{
		public List<DerivedPhysicalDefinition> DerivedPhysicalDefinitions { get; set; }
	}
}
