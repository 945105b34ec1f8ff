namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdAccess
	{
		void ResetAndInitializeFileMappings();
	}
}
