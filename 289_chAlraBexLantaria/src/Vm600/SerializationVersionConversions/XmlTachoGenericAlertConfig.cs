namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
	internal static class XmlTachoGenericAlertConfig
	{
		public const string XmlName = nameof(XmlTachoGenericAlertConfig);
	}
}
