/*
 * Attaches a monitoring section to SIL air gap processing blocks. IsApplicable reports whether a
 * block is of that type. AddMonitoringSection checks the type again, then refuses to overwrite an
 * existing section, so each block receives at most one section.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Monitoring;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Monitoring
{
	public class Mpc4g2SilAirGapProcessingBlockMonitoringSectionFactory : Mpc4g2ProcessingBlockMonitoringSectionFactory
	{
		public override bool IsApplicable(ch.AlraBex.Lantaria.Common.Configuration.Hardware.IProcessingBlock processingBlock)
		{
			// Any other type, or null, yields false.
			return processingBlock as Mpc4g2SilAirGapProcessingBlock != null;
		}

		public override void AddMonitoringSection(ch.AlraBex.Lantaria.Common.Configuration.Hardware.IProcessingBlock processingBlock)
		{
			Mpc4g2SilAirGapProcessingBlock val = processingBlock as Mpc4g2SilAirGapProcessingBlock;
			if (val == null)
			{
				// Also reached with null input, since the as-cast then gives null.
				throw new System.ArgumentException("Invalid ProcessingBlockType");
			}
			if (val.Monitoring != null)
			{
				// A second call for the same block lands here instead of replacing the first
				// section.
				throw new System.InvalidOperationException("Monitoring section already assigned");
			}
			// The section is built without the block's protection section, unlike the vibration
			// factory.
			val.Monitoring = new Mpc4g2SilAirGapProcessingBlockMonitoringSection();
		}
	}
}
