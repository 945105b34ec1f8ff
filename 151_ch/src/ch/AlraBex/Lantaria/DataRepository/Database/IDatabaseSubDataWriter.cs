using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseSubDataWriter : IDisposable
	{
		void Write(ILantariaDataItem item, bool bulkCopyPerformed);
	}
}
