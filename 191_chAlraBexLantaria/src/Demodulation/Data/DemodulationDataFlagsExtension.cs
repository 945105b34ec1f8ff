/*
 * Converts demodulation data flags to and from the shared quality levels, quality error messages
 * and display text, each through a switch over single flag values. Several flags collapse into
 * Bad, so a flag turned into a quality and back loses detail: OutOfScale becomes
 * LantariaQuality.Bad and then DemodulationDataFlags.Bad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Demodulation.Properties;

namespace ch.AlraBex.Lantaria.Demodulation.Data
{
	using Resources = ch.AlraBex.Lantaria.Demodulation.Properties.Resources;

	public static class DemodulationDataFlagsExtension
	{
		/// <summary>
		/// None and Good count as good and the five failure flags count as bad. Any value not
		/// listed, such as a combination of flags, throws ArgumentOutOfRangeException.
		/// </summary>
		public static LantariaQuality ToLantariaQuality(this DemodulationDataFlags flags)
		{
			switch (flags)
			{
				case DemodulationDataFlags.None:
				case DemodulationDataFlags.Good:
					return LantariaQuality.Good;
				case DemodulationDataFlags.Bad:
				case DemodulationDataFlags.OutOfScale:
				case DemodulationDataFlags.SpeedNotAvailable:
				case DemodulationDataFlags.FrequencyValueIsHardCoded:
				case DemodulationDataFlags.SpectrumIsNotHighEnoughResolution:
					return LantariaQuality.Bad;
				case DemodulationDataFlags.Uncertain:
					return LantariaQuality.Uncertain;
				default:
					throw new ArgumentOutOfRangeException("flags", flags, null);
			}
		}

		/// <summary>
		/// Only the three quality levels have a matching flag; any other quality yields None, which
		/// ToLantariaQuality maps back to Good.
		/// </summary>
		public static DemodulationDataFlags ToDemodulationDataFlags(this LantariaQuality lantariaQuality)
		{
			switch (lantariaQuality)
			{
				case LantariaQuality.Good:
					return DemodulationDataFlags.Good;
				case LantariaQuality.Bad:
					return DemodulationDataFlags.Bad;
				case LantariaQuality.Uncertain:
					return DemodulationDataFlags.Uncertain;
				default: return DemodulationDataFlags.None;
			}
		}

		/// <summary>
		/// Returns at most one message: none for None and Good, and the shared bad-quality message
		/// for Bad, FrequencyValueIsHardCoded and SpectrumIsNotHighEnoughResolution. Unlisted
		/// values throw.
		/// </summary>
		public static IEnumerable<string> ToLantariaError(this DemodulationDataFlags flags)
		{
			switch (flags)
			{
				case DemodulationDataFlags.None:
				case DemodulationDataFlags.Good:
					return Enumerable.Empty<string>();
				case DemodulationDataFlags.Bad:
				case DemodulationDataFlags.FrequencyValueIsHardCoded:
				case DemodulationDataFlags.SpectrumIsNotHighEnoughResolution:
					return new[] { Resources.Error_BadQuality };
				case DemodulationDataFlags.Uncertain:
					return new[] { Resources.Error_UncertainQuality };
				case DemodulationDataFlags.OutOfScale:
					return new[] { Resources.Error_OutOfScale };
				case DemodulationDataFlags.SpeedNotAvailable:
					return new[] {Resources.Error_SpeedNotAvailable};
				default:
					throw new ArgumentOutOfRangeException("flags", flags, null);
			}
		}

		/// <summary>
		/// Covers six flags; FrequencyValueIsHardCoded, SpectrumIsNotHighEnoughResolution and any
		/// other value throw ArgumentOutOfRangeException. SpeedNotAvailable uses the same resource
		/// text as its error message.
		/// </summary>
		public static string ToLocalizedString(this DemodulationDataFlags flags)
		{
			switch (flags)
			{
				case DemodulationDataFlags.None:
					return Resources.DataFlag_None;
				case DemodulationDataFlags.Good:
					return Resources.DataFlag_Good;
				case DemodulationDataFlags.Bad:
					return Resources.DataFlag_Bad;
				case DemodulationDataFlags.Uncertain:
					return Resources.DataFlag_Uncertain;
				case DemodulationDataFlags.OutOfScale:
					return Resources.DataFlags_OutOfScale;
				case DemodulationDataFlags.SpeedNotAvailable:
					return Resources.Error_SpeedNotAvailable;
				default:
					throw new ArgumentOutOfRangeException("flags", flags, null);
			}
		}
	}
}
