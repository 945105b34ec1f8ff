namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	internal static class PropertyNames
	{
		public const string DestinationAddress = "DestinationAddress";

		public const string SlotNumber = "SlotNumber";

		public const string SlotLength = "SlotLength";

		public const string SlotByteLength = "SlotByteLength";

		public const string Value = "Value";
	}
}
