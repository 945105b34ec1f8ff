namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class DataRepositoryFileExtensionProvider
	{
		public const string SpectrumAnalysisParametersDataRepositoryFileExtension = "Spectrum";

		public const string VectorAnalysisParametersDataRepositoryFileExtension = "Vector";
	}
}
