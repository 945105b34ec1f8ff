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
		// Each window type maps to its own resource string; a value added to the enum without a
		// case here throws NotSupportedException.
		return windowType switch
		{
			XmcDynamicProcessingWindowType.Rectangular => Resources.XmcDynamicProcessingWindowType_Rectangular,
			XmcDynamicProcessingWindowType.Hanning => Resources.XmcDynamicProcessingWindowType_Hanning,
			XmcDynamicProcessingWindowType.Hamming => Resources.XmcDynamicProcessingWindowType_Hamming,
			XmcDynamicProcessingWindowType.Flattop => Resources.XmcDynamicProcessingWindowType_Flattop,
			XmcDynamicProcessingWindowType.Blackman => Resources.XmcDynamicProcessingWindowType_Blackman,
			XmcDynamicProcessingWindowType.BlackmanHarris => Resources.XmcDynamicProcessingWindowType_BlackmanHarris,
			_ => throw new NotSupportedException()
		};
	}
}
