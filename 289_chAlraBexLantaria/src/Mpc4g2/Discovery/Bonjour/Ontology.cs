namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	public static class Ontology
	{
		public static readonly string SilMainXnpServiceTypeUuid = SilMainXnpBonjourService.SERVICE_TYPE;

		public static readonly string SilSystemConfigurationXnpServiceTypeUuid = SilSysConfigUdpXnpBonjourNetworkService.SERVICE_TYPE;

		public static readonly string StandAloneMainXnpServiceTypeUuid = Mpc4g2StandardMainXnpBonjourService.SERVICE_TYPE;

		public static readonly string StandAloneSystemConfigurationXnpServiceTypeUuid = Mpc4g2StandardSysConfigUdpXnpBonjourNetworkService.SERVICE_TYPE;

		public static readonly string TcpXnpAuxiliaryUuid = SilAuxiliaryTcpXnpBonjourNetworkService.SERVICE_TYPE;

		public static readonly string TcpXnpStandalondAuxiliaryUuid = Mpc4g2StandardAuxiliaryTcpXnpBonjourNetworkService.SERVICE_TYPE;
	}
}
