using System.IO;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.DataReduction
{
	public interface ITransferableDataReducer
	{
		DataRepositoryContentIdentifier DataRepositoryContentIdentifier { get; }

		void Process(Stream input, Stream output, bool isFinalPackage = false);
	}
}
