namespace ch.AlraBex.Lantaria.Logging
{
	public static class Categories
	{
		public const string LantariaOpcUa_Import = nameof(LantariaOpcUa_Import);
	}
}
