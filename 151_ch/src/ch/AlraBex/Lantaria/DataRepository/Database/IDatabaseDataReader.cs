using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseDataReader : ILantariaDataReader
	{
		IEnumerable<DecimationInformation> DecimationInformation { get; }
	}
}
