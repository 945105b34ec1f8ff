/*
 * Builds the monitoring section for an Mpc4g2StandardAirGapProcessingBlock. IsApplicable tests the
 * block's type, and AddMonitoringSection attaches a new section that takes no arguments, only when
 * the block has none yet.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.AirGap;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2StandardAirGapProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2StandardAirGapProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var airGapProcessingBlock = processingBlock as Mpc4g2StandardAirGapProcessingBlock;

            // Rejects null and any other block type with an empty-message ArgumentException before
            // airGapProcessingBlock is used.
            if (!(processingBlock is Mpc4g2StandardAirGapProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // Adding a section twice throws, so the first section stays in place.
            if (airGapProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            airGapProcessingBlock.Monitoring = new Mpc4g2StandardAirGapProcessingBlockMonitoringSection();
        }
    }
}
