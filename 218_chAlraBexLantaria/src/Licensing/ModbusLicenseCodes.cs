namespace ch.AlraBex.Lantaria.Licensing {
	public static class ModbusLicenseCodes {
		public const int ModbusServerTagsNumber = 100;
		public const int ModbusClientTagsNumber = 110;
	}
}
