namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
	internal static class XmlSp1LVDTAlertsConfiguration
	{
		public const string XmlName = nameof(XmlSp1LVDTAlertsConfiguration);
	}
}
