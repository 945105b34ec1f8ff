using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public partial interface IHdfDataWriter
	{
		void BufferizeData(ILantariaDataItem dataItem, int bufferId);

		void StartBufferedFilesReintegration(int activeConfigurationRevision);

		void StopBufferedFilesReintegration();
	}
}
