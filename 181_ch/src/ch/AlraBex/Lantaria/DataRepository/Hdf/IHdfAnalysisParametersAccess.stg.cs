namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public partial interface IHdfAnalysisParametersAccess
	{
		new IHdfAnalysisParametersReader GetReader();

		new IHdfAnalysisParametersWriter GetWriter();
	}
}
