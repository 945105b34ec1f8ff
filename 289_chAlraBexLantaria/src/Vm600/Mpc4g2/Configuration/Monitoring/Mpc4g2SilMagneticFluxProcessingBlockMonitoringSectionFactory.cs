/*
 * Builds the monitoring section for an Mpc4g2SilMagneticFluxProcessingBlock. IsApplicable tests
 * the block's type, and AddMonitoringSection attaches a new section that takes no arguments, at
 * most once per block.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2SilMagneticFluxProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2SilMagneticFluxProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var mpc4g2SilMagneticFluxProcessingBlock = processingBlock as Mpc4g2SilMagneticFluxProcessingBlock;

            // A null or differently typed block throws an ArgumentException with an empty message
            // here, before the cast result is dereferenced below.
            if (!(processingBlock is Mpc4g2SilMagneticFluxProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // A second call on the same block throws, so an existing section is never replaced.
            if (mpc4g2SilMagneticFluxProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            mpc4g2SilMagneticFluxProcessingBlock.Monitoring = new Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection();
        }
    }
}
