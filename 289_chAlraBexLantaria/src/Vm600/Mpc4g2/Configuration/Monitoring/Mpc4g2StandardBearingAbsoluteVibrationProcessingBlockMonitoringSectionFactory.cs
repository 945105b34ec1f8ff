/*
 * Builds the monitoring section for an Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock.
 * IsApplicable tests the block's type. AddMonitoringSection validates its input and then attaches
 * one new section built from the block's Protection.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
    public class Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
    {
        public override bool IsApplicable(IProcessingBlock processingBlock)
        {
            return processingBlock is Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock;
        }

        public override void AddMonitoringSection(IProcessingBlock processingBlock)
        {
            var mpc4g2StandardBearingAbsoluteVibrationProcessingBlock = processingBlock as Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock;

            // A null block fails this test as well as a block of the wrong type. Either way an
            // ArgumentException with an empty message is thrown before the cast result is
            // dereferenced.
            if (!(processingBlock is Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock))
            {
                throw new ArgumentException(string.Empty);
            }

            // A block that already has a monitoring section is refused with an
            // InvalidOperationException.
            if (mpc4g2StandardBearingAbsoluteVibrationProcessingBlock.Monitoring is not null)
            {
                throw new InvalidOperationException(string.Empty);
            }

            // Protection is passed in as it stands when the section is created.
            mpc4g2StandardBearingAbsoluteVibrationProcessingBlock.Monitoring = new Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection(
                mpc4g2StandardBearingAbsoluteVibrationProcessingBlock.Protection);
        }
    }
}
