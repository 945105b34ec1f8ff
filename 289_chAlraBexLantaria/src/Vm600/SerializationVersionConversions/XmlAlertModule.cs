namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
	internal static class XmlAlertModule
	{
		public const string XmlName = nameof(XmlAlertModule);
	}
}
