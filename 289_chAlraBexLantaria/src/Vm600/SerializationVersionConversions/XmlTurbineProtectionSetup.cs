namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
	internal static class XmlTurbineProtectionSetup
	{
		public const string XmlName = nameof(XmlTurbineProtectionSetup);
	}
}
