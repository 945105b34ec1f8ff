using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.Components
{
	/// <summary>
	/// Immutable: all values are fixed by the constructor.
	/// </summary>
	public class ConditionerHintHelp
	{
		public string Text { get; }

		public Uri ImageUri { get; }

		/// <summary>
		/// Depends on the system sensitivity of the target module (relative value but also on the absolute summary value).
		/// </summary>
		public bool RelatedToSensorSystemSensitivity { get; }

		/// <summary>
		/// Arguments are stored as given with no null check, so Text and ImageUri may be null.
		/// </summary>
		public ConditionerHintHelp(string text, Uri imageUri, bool relatedToSensorSystemSensitivity)
		{
			Text = text;
			ImageUri = imageUri;
			RelatedToSensorSystemSensitivity = relatedToSensorSystemSensitivity;
		}

		public ConditionerHintHelp(Uri HelpFileUri, string TranslationKey, bool ShowConfigureInstrumentsMessage)
			: this(TranslationKey, HelpFileUri, ShowConfigureInstrumentsMessage)
		{
		}
	}
}
