namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	internal static class Software
	{
		public const string LantariaDataRepository = nameof(LantariaDataRepository);
	}
}
