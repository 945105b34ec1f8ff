/*
 * Builds the monitoring section for an Mpc4g2StandardShaftRelativeProcessingBlock. IsApplicable
 * tests the block's type. AddMonitoringSection attaches one new section, built from the block's
 * Protection, when the block has none.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftRelative;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2StandardShaftRelativeProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var shaftRelativeProcessingBlock = processingBlock as Mpc4g2StandardShaftRelativeProcessingBlock;

            // A null block or any other type throws an ArgumentException with an empty message
            // before the cast result is used.
            if (!(processingBlock is Mpc4g2StandardShaftRelativeProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // An existing section is kept, and the call throws an InvalidOperationException.
            if (shaftRelativeProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            // The new section is given the block's Protection value as it stands now.
            shaftRelativeProcessingBlock.Monitoring = new Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection(shaftRelativeProcessingBlock.Protection);
        }
    }
}
