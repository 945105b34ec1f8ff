/*
 * Builds the monitoring section for an Mpc4g2StandardDynamicCustomProcessingBlock. IsApplicable
 * tests for that type. AddMonitoringSection attaches one new section built from the block's
 * Protection, and only when the block has none.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DynamicCustom;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2StandardCustomProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2StandardDynamicCustomProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var mpc4g2StandardDynamicCustomProcessingBlock = processingBlock as Mpc4g2StandardDynamicCustomProcessingBlock;

            // A null block or any other type throws an ArgumentException with an empty message
            // here, before the cast result is used.
            if (!(processingBlock is Mpc4g2StandardDynamicCustomProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // Calling twice on the same block throws an InvalidOperationException and leaves the
            // existing section unchanged.
            if (mpc4g2StandardDynamicCustomProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            // The block's Protection at this moment is handed to the new section.
            mpc4g2StandardDynamicCustomProcessingBlock.Monitoring =
                new Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection(mpc4g2StandardDynamicCustomProcessingBlock.Protection);
        }
    }
}
