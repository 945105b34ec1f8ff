/*
 * Builds the monitoring section for an Mpc4g2StandardMagneticFluxProcessingBlock. IsApplicable
 * tests the block's type, and AddMonitoringSection attaches a new section that takes no arguments,
 * only when none exists yet.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2StandardMagneticFluxProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var mpc4g2StandardMagneticFluxProcessingBlock = processingBlock as Mpc4g2StandardMagneticFluxProcessingBlock;

            // A null or mismatched block throws an ArgumentException with an empty message, which
            // keeps the cast result below from being null.
            if (!(processingBlock is Mpc4g2StandardMagneticFluxProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // Adding a section to a block that already has one throws an InvalidOperationException
            // instead of overwriting it.
            if (mpc4g2StandardMagneticFluxProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            mpc4g2StandardMagneticFluxProcessingBlock.Monitoring = new Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection();
        }
    }
}
