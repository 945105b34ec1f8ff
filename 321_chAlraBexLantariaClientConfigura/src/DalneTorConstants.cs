namespace ch.AlraBex.Lantaria.Client.Configurator
{
	internal static class DalneTorConstants
	{
		public const string PngResourceOpcUaProcessingBlock = "5b0f3c2e-8d41-4a6b-9c3e-1f7a2d4e6b80";

		public const string PngResourceSortAscending = "9e2d7a14-3c6f-4b58-8a1d-0c4e5f6a7b91";

		public const string PngResourceAdd = "c3a8e5f0-1b2d-4c7e-9f60-2a3b4c5d6e7f";

		public const string PngResourceAttachTo = "e7f1a2b3-4c5d-4e6f-8a9b-0c1d2e3f4a5b";
	}
}
