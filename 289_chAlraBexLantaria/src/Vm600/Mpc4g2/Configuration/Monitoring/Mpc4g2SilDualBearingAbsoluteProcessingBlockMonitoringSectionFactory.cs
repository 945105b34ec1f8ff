/*
 * Attaches a monitoring section to SIL dual bearing absolute blocks. It rejects wrong or null
 * blocks with ArgumentException and already-monitored blocks with InvalidOperationException. The
 * section is created without reference to the protection section.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
	public class Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
	{
		public override bool IsApplicable(IProcessingBlock processingBlock)
		{
			// False for null or a different block type.
			return processingBlock as Mpc4g2SilDualBearingAbsoluteProcessingBlock != null;
		}

		public override void AddMonitoringSection(IProcessingBlock processingBlock)
		{
			Mpc4g2SilDualBearingAbsoluteProcessingBlock val = processingBlock as Mpc4g2SilDualBearingAbsoluteProcessingBlock;
			if (val == null)
			{
				throw new ArgumentException("Invalid ProcessingBlockType");
			}
			if (val.Monitoring != null)
			{
				// Repeat calls fail here, so each block gets at most one section.
				throw new InvalidOperationException("Monitoring section already assigned");
			}
			// No protection section is passed, unlike the single-channel vibration factory.
			val.Monitoring = new Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection();
		}
	}
}
