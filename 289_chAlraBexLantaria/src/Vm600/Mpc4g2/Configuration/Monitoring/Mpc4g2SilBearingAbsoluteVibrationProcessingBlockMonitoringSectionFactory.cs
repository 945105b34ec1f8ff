/*
 * Attaches a monitoring section to SIL bearing absolute vibration blocks. The section is built
 * from the block's current protection section. A wrong or null block raises ArgumentException, and
 * a block that already has monitoring raises InvalidOperationException.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
	public class Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
	{
		public override bool IsApplicable(IProcessingBlock processingBlock)
		{
			// False for null or any other block type.
			return processingBlock as Mpc4g2SilBearingAbsoluteVibrationProcessingBlock != null;
		}

		public override void AddMonitoringSection(IProcessingBlock processingBlock)
		{
			Mpc4g2SilBearingAbsoluteVibrationProcessingBlock val = processingBlock as Mpc4g2SilBearingAbsoluteVibrationProcessingBlock;
			if (val == null)
			{
				throw new ArgumentException("Invalid ProcessingBlockType");
			}
			if (val.Monitoring != null)
			{
				// Keeps the first assigned section. Repeat calls fail rather than replace it.
				throw new InvalidOperationException("Monitoring section already assigned");
			}
			// Passes Protection as it is at this moment, so the protection section should be
			// assigned before this call.
			val.Monitoring = new Mpc4g2SilBearingAbsoluteVibrationProcessingBlockMonitoringSection(val.Protection);
		}
	}
}
