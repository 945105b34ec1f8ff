/*
 * Maps a CommandStatus to display text: three known statuses get localized resource strings, and
 * any other value falls back to its integer value as decimal text.
 */
using CpuResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Cpu;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu
{
	public static class CommandStatusExtensions
	{
		public static string ToLocalizedString(this CommandStatus commandStatus) => commandStatus switch
		{
			CommandStatus.ParsingError => CpuResources.CommandStatus_ParsingError,
			CommandStatus.CpuLocked => CpuResources.CommandStatus_CpuLocked,
			CommandStatus.CardNotFound => CpuResources.CommandStatus_CardNotFound,
			_ => ((int) commandStatus).ToString()
		};
	}
}
