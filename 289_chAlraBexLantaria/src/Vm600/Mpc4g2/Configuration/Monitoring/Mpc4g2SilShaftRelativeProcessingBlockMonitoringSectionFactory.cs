/*
 * Builds the monitoring section for an Mpc4g2SilShaftRelativeProcessingBlock. IsApplicable tests
 * the block's type, and AddMonitoringSection attaches one new section built from the block's
 * Protection.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftRelative;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2SilShaftRelativeProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2SilShaftRelativeProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var mpc4g2SilShaftRelativeProcessingBlock = processingBlock as Mpc4g2SilShaftRelativeProcessingBlock;

            // This type test must come before the Monitoring access below, because a null cast
            // result would fail there. A null block or a wrong type throws an ArgumentException
            // with an empty message.
            if (!(processingBlock is Mpc4g2SilShaftRelativeProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // An existing section causes an InvalidOperationException instead of being
            // overwritten.
            if (mpc4g2SilShaftRelativeProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            // The section is given the block's Protection value as it is at this call.
            mpc4g2SilShaftRelativeProcessingBlock.Monitoring = new Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection(mpc4g2SilShaftRelativeProcessingBlock.Protection);
        }
    }
}
