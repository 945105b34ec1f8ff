namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseGeneralInformationsAccess : IGeneralInformationsAccess
	{
		DateTime LastKnownServerTime { get; set; }
	}
}
