/*
 * Base for monitoring section factories on Mpc4g2 processing blocks. Subclasses decide whether a
 * block applies and how a section is added, while removal is shared and clears the block's
 * Monitoring property.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using System;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;

public abstract class Mpc4g2ProcessingBlockMonitoringSectionFactory : IMonitoringSectionFactory
{
    public abstract bool IsApplicable(IProcessingBlock processingBlock);

    public abstract void AddMonitoringSection(IProcessingBlock processingBlock);

    public void RemoveMonitoringSection(IProcessingBlock processingBlock)
    {
        // Any block that is not an Mpc4g2ProcessingBlock, including null, is rejected with
        // ArgumentException.
        if (processingBlock is not Mpc4g2ProcessingBlock mpc4G2ProcessingBlock)
        {
            throw new ArgumentException(nameof(processingBlock));
        }

        mpc4G2ProcessingBlock.Monitoring = null;
    }
}
