/*
 * Maps each processing window type to its localized display name from the resources.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc;

using System;

/// <summary>
/// Provides an extension for <see cref="XmcDynamicProcessingWindowType" />.
/// </summary>
public static class XmcDynamicProcessingWindowTypeExtension
{
	/// <summary>
	/// Returns a localized string.
	/// </summary>
	/// <returns>The localized string value.</returns>
	public static string ToLocalizedString(this XmcDynamicProcessingWindowType windowType)
	{
		// Six window types are mapped, each to its own resource entry. An undefined or newly added
		// enum value throws NotSupportedException rather than returning a fallback string.
		return windowType switch
		{
			XmcDynamicProcessingWindowType.Rectangular => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.XmcDynamicProcessingWindowType_Rectangular,
			XmcDynamicProcessingWindowType.Hanning => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.XmcDynamicProcessingWindowType_Hanning,
			XmcDynamicProcessingWindowType.Hamming => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.XmcDynamicProcessingWindowType_Hamming,
			XmcDynamicProcessingWindowType.Flattop => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.XmcDynamicProcessingWindowType_Flattop,
			XmcDynamicProcessingWindowType.Blackman => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.XmcDynamicProcessingWindowType_Blackman,
			XmcDynamicProcessingWindowType.BlackmanHarris => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.XmcDynamicProcessingWindowType_BlackmanHarris,
			_ => throw new NotSupportedException()
		};
	}
}
