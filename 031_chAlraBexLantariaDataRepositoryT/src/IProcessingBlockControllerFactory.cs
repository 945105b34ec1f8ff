/*
 * Tries to build a controller for a configured processing block, reporting success as a bool.
 */
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public interface IProcessingBlockControllerFactory
	{
		bool TryCreateProcessingBlockController(ProcessingBlock processingBlock, out IProcessingBlockController processingBlockController);
	}
}
