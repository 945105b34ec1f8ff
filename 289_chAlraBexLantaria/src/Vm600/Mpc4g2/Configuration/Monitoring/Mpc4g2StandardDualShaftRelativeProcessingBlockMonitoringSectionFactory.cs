/*
 * Builds the monitoring section for an Mpc4g2StandardDualShaftRelativeProcessingBlock.
 * IsApplicable tests the block's type, and AddMonitoringSection attaches a new section that takes
 * no arguments, only once per block.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftRelative;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2StandardDualShaftRelativeProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var dualShaftRelativeProcessingBlock = processingBlock as Mpc4g2StandardDualShaftRelativeProcessingBlock;

            // A null block or any other block type throws an ArgumentException with an empty
            // message before the cast variable is touched.
            if (!(processingBlock is Mpc4g2StandardDualShaftRelativeProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // A repeated call finds Monitoring already set and throws an
            // InvalidOperationException, keeping the first section.
            if (dualShaftRelativeProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            dualShaftRelativeProcessingBlock.Monitoring = new Mpc4g2StandardDualShaftRelativeProcessingBlockMonitoringSection();
        }
    }
}
