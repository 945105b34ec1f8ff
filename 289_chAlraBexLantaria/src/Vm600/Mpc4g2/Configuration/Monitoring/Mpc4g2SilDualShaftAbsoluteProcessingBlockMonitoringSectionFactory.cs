/*
 * Attaches a monitoring section to SIL dual shaft absolute blocks. Wrong or null input is rejected
 * with ArgumentException, and blocks that already have monitoring are rejected with
 * InvalidOperationException. The section is created with no constructor arguments.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
	public class Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
	{
		public override bool IsApplicable(IProcessingBlock processingBlock)
		{
			// Null and other block types give false.
			return processingBlock as Mpc4g2SilDualShaftAbsoluteProcessingBlock != null;
		}

		public override void AddMonitoringSection(IProcessingBlock processingBlock)
		{
			Mpc4g2SilDualShaftAbsoluteProcessingBlock val = processingBlock as Mpc4g2SilDualShaftAbsoluteProcessingBlock;
			if (val == null)
			{
				throw new ArgumentException("Invalid ProcessingBlockType");
			}
			if (val.Monitoring != null)
			{
				// Stops a second section from replacing the first.
				throw new InvalidOperationException("Monitoring section already assigned");
			}
			// Built without the block's protection section.
			val.Monitoring = new Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection();
		}
	}
}
