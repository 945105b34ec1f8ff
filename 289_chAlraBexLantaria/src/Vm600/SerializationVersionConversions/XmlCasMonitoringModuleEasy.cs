namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
	internal static class XmlCasMonitoringModuleEasy
	{
		public const string XmlNameEasy = nameof(XmlCasMonitoringModuleEasy);

		public const string XmlNameType1 = "XmlCasMonitoringModuleType1";

		public const string XmlNameType2 = "XmlCasMonitoringModuleType2";

		public const string XmlNameType3 = "XmlCasMonitoringModuleType3";

		public const string XmlNameType4 = "XmlCasMonitoringModuleType4";

		public const string XmlNameType5 = "XmlCasMonitoringModuleType5";
	}
}
