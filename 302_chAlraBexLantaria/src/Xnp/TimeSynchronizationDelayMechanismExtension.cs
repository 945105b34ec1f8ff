/*
 * Converts delay-mechanism enum values to localized display text from the resource strings. It
 * also converts them to and from the lowercase text the device uses, "p2p" and "e2e".
 */
using System;
using ch.AlraBex.Lantaria.Xnp.Properties;

namespace ch.AlraBex.Lantaria.Xnp;
using Resources = ch.AlraBex.Lantaria.Xnp.Properties.Resources;

public static class TimeSynchronizationDelayMechanismExtension
{
	private const string DELAY_MECHANISM_E2E = "e2e";

	private const string DELAY_MECHANISM_P2P = "p2p";

	public static string ToLocalizedString(this TimeSynchronizationDelayMechanism delayMechanism)
	{
		return delayMechanism switch
		{
			TimeSynchronizationDelayMechanism.P2P => Resources.TimeSynchronizationDelayMechanism_P2P, 
			TimeSynchronizationDelayMechanism.E2E => Resources.TimeSynchronizationDelayMechanism_E2E, 
			_ => throw new NotSupportedException(), 
		};
	}

	/// <summary>
	/// ToDeviceValue and FromDeviceValue are inverses over P2P and E2E, so each value written here
	/// parses back to the same enum value.
	/// </summary>
	public static string ToDeviceValue(this TimeSynchronizationDelayMechanism delayMechanism)
	{
		return delayMechanism switch
		{
			TimeSynchronizationDelayMechanism.P2P => "p2p", 
			TimeSynchronizationDelayMechanism.E2E => "e2e", 
			_ => throw new ArgumentOutOfRangeException("delayMechanism", delayMechanism, null), 
		};
	}

	public static TimeSynchronizationDelayMechanism FromDeviceValue(string delayMechanism)
	{
		// Matching is case-sensitive, so "P2P", "E2E" or a null text falls to the discard arm and
		// throws ArgumentOutOfRangeException.
		return delayMechanism switch
		{
			"e2e" => TimeSynchronizationDelayMechanism.E2E, 
			"p2p" => TimeSynchronizationDelayMechanism.P2P, 
			_ => throw new ArgumentOutOfRangeException("delayMechanism", delayMechanism, null), 
		};
	}
}
