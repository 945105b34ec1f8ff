/*
 * Pairs a processing block with a flag saying whether it is at the first level. Both values are
 * stored unchanged by the constructor and can only be read afterward.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.MachineryMenu;

public class ProcessingBlockInfo
{
    public bool FirstLevelProcessingBlock { get; }

    public IProcessingBlock ProcessingBlock { get; }

    public ProcessingBlockInfo( IProcessingBlock processingBlock, bool firstLevelProcessingBlock )
    {
        ProcessingBlock = processingBlock;
        FirstLevelProcessingBlock = firstLevelProcessingBlock;
    }
}
