/*
 * Attaches a monitoring section to SIL combustion dynamics blocks. The section is built from the
 * block's protection section. Calls on a wrong or null block throw ArgumentException, and calls on
 * a block that is already monitored throw InvalidOperationException.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
	public class Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
	{
		public override bool IsApplicable(IProcessingBlock processingBlock)
		{
			// A null block or another type gives false.
			return processingBlock as Mpc4g2SilCombustionDynamicsProcessingBlock != null;
		}

		public override void AddMonitoringSection(IProcessingBlock processingBlock)
		{
			Mpc4g2SilCombustionDynamicsProcessingBlock val = processingBlock as Mpc4g2SilCombustionDynamicsProcessingBlock;
			if (val == null)
			{
				throw new ArgumentException("Invalid ProcessingBlockType");
			}
			if (val.Monitoring != null)
			{
				// Guards against replacing an existing section on a repeat call.
				throw new InvalidOperationException("Monitoring section already assigned");
			}
			// Uses the protection section present at call time, so Protection should be set before
			// monitoring is added.
			val.Monitoring = new Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection(val.Protection);
		}
	}
}
