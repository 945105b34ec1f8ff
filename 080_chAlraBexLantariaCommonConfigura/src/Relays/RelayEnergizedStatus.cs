/*
 * Enumerates a relay's normal energized state, with a localized display name attached to each
 * member.
 */
using System.ComponentModel;

using ch.AlraBex.Lantaria.Converters;

using RelaysPackage = ch.AlraBex.Lantaria.Localization.Packages.Common.Relays;

namespace ch.AlraBex.Lantaria.Common.Configuration.Relays
{
	[TypeConverter( typeof( EnumDisplayNameTypeConverter ) )]
	public enum RelayEnergizedStatus
	{
		/// <summary>
		/// Zero, so a default or unassigned value means not set.
		/// </summary>
		[LocalizedDisplayName( typeof( RelaysPackage ), "EnergizedStatusNotSet" )]
		NotSet = 0,
		[LocalizedDisplayName( typeof( RelaysPackage ), "NormallyEnergized" )]
		Energized = 1,
		[LocalizedDisplayName( typeof( RelaysPackage ), "NormallyDeEnergized" )]
		DeEnergized = 2,
	}
}
