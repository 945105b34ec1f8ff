/*
 * Attaches a monitoring section to SIL dynamic custom processing blocks, linked to the block's
 * protection section. A wrong type or null input throws ArgumentException, and a second call on
 * the same block throws InvalidOperationException.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
	public class Mpc4g2SilCustomProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
	{
		public override bool IsApplicable(IProcessingBlock processingBlock)
		{
			// Matches only the dynamic custom SIL block type, so other custom blocks are not
			// handled by this factory.
			return processingBlock as Mpc4g2SilDynamicCustomProcessingBlock != null;
		}

		public override void AddMonitoringSection(IProcessingBlock processingBlock)
		{
			Mpc4g2SilDynamicCustomProcessingBlock val = processingBlock as Mpc4g2SilDynamicCustomProcessingBlock;
			if (val == null)
			{
				throw new ArgumentException("Invalid ProcessingBlockType");
			}
			if (val.Monitoring != null)
			{
				// Reached when the block already carries a monitoring section, so a repeat call
				// fails instead of replacing it.
				throw new InvalidOperationException("Monitoring section already assigned");
			}
			// Built from Protection as it stands now.
			val.Monitoring = new Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection(val.Protection);
		}
	}
}
