namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
	internal static class ConversionUtils
	{
		public const string XpathContainerRoot = "ContainerRoot";

		public const string PropertyListBasePath = "Properties";
	}
}
