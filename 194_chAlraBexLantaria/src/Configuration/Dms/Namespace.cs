namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public static class Namespace
	{
		public const string LANTARIA_CONFIGURATION_NAMESPACE = "urn:ch.AlraBex.Lantaria:Configuration";

		public const string LANTARIA_XTRANCONFIGURATION_XSD = "urn:ch.AlraBex.Lantaria:XtranConfiguration.xsd";

		public const string LANTARIA_BUSCONFIGURATION_XSD = "urn:ch.AlraBex.Lantaria:BusConfiguration.xsd";

		public const string LANTARIA_CONFIGURATION_DEFINITION_XSD_NAME = "ch.AlraBex.Lantaria.ConfigurationDefinition.xsd";
	}
}
