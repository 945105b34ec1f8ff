/*
 * Builds the monitoring section for an Mpc4g2StandardDualBearingAbsoluteProcessingBlock.
 * IsApplicable tests the block's type, and AddMonitoringSection attaches a new section that takes
 * no arguments, once per block.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualBearingAbsolute;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2StandardDualBearingAbsoluteProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var dualBearingAbsoluteProcessingBlock = processingBlock as Mpc4g2StandardDualBearingAbsoluteProcessingBlock;

            // A null or differently typed block throws an ArgumentException with an empty message,
            // so the cast result is never null past this point.
            if (!(processingBlock is Mpc4g2StandardDualBearingAbsoluteProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // If Monitoring is already set, the call throws an InvalidOperationException rather
            // than replacing the section.
            if (dualBearingAbsoluteProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            dualBearingAbsoluteProcessingBlock.Monitoring = new Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection();
        }
    }
}
