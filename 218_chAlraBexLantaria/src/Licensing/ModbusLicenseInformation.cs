namespace ch.AlraBex.Lantaria.Licensing {
	public static class ModbusLicenseInformation {
		public const int NumberOfClientTags = (int)ModbusProductInfoParser.ModbusProperty.ClientTagsNumber;
	}
}
