using System;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	public static class Ontology
	{
		public static readonly Guid SilMainXnpServiceTypeUuid = new Guid("a2cccec1-63d8-4aa8-a06e-4a5facd3a1a4");

		public static readonly Guid SilSystemConfigurationXnpServiceTypeUuid = new Guid("6f9d0954-1306-4140-93fa-0324fc032ff3");

		public static readonly Guid StandAloneMainXnpServiceTypeUuid = new Guid("1902e066-a72f-4500-84e8-2cbf74b18ecd");

		public static readonly Guid StandAloneSystemConfigurationXnpServiceTypeUuid = new Guid("af912e53-6976-4ac0-a162-90056174d1f8");

		public static readonly Guid TcpXnpAuxiliaryUuid = new Guid("9fa17f99-9778-416d-82de-b1b66f4dbd18");

		public static readonly Guid TcpXnpStandalondAuxiliaryUuid = new Guid("fc667589-b489-4ae1-8d82-c9a4431b07fe");
	}
}
