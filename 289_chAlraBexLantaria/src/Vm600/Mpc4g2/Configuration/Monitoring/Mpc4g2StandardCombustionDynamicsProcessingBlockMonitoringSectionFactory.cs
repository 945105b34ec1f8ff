/*
 * Builds the monitoring section for an Mpc4g2StandardCombustionDynamicsProcessingBlock.
 * IsApplicable tests the block's type. AddMonitoringSection attaches one new section, built from
 * the block's Protection, when none exists.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.CombustionDynamics;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2StandardCombustionDynamicsProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var mpc4g2StandardCombustionDynamicsProcessingBlock = processingBlock as Mpc4g2StandardCombustionDynamicsProcessingBlock;

            // This check runs first so that a null or mismatched block throws an ArgumentException
            // with an empty message instead of failing on the Monitoring access below.
            if (!(processingBlock is Mpc4g2StandardCombustionDynamicsProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // A section that is already set is never overwritten; the call throws an
            // InvalidOperationException instead.
            if (mpc4g2StandardCombustionDynamicsProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            // The section takes the block's current Protection value.
            mpc4g2StandardCombustionDynamicsProcessingBlock.Monitoring = new Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection(
                mpc4g2StandardCombustionDynamicsProcessingBlock.Protection);
        }
    }
}
