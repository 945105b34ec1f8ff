namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseGeneralInformationsAccess : IGeneralInformationsAccess
	{
		GeneralInformationTableDefinition TableDefinition { get; }

		DateTime LastKnownServerTime { get; set; }
	}
}
