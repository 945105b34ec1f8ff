using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
// ReSharper disable CheckNamespace
namespace ch.AlraBex.Lantaria.Client.EventViewer.Settings
// ReSharper restore CheckNamespace
{
	using ch.AlraBex.Lantaria.Client;
	using ch.AlraBex.Lantaria.Settings;

	/// <summary>
	/// Class giving access and persisting the settings of the event viewer from the application configuration file
	/// </summary>
	public class LantariaNotificationSettings : LantariaSettingsBase
	{
		#region Fields
		private static LantariaNotificationSettings m_instance;
		/// <summary>
		/// This lock guards the lazy creation of the shared instance.
		/// </summary>
		private static readonly object m_lock = new object();
		private int m_popupDuration;
		#endregion

		#region ApplicationSettings Part

		#region Properties

		/// <summary>
		/// Gets exit choice when user close application
		/// </summary>
		[LantariaSetting("Environment.CloseBehavior.ExitChoice", LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.CurrentApplication, "AskEveryTime")]
		[System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
		public ExitChoiceOnClose ExitChoice
		{
			// NotificationSettingsPane casts the radio index straight to this enum, so the enum
			// order must match the radio items: Ask, Exit, Minimize.
			get;
			set;
		}

		/// <summary>
		/// Gets if application will remember the exit choice when user close the application
		/// </summary>
		[LantariaSetting("Environment.CloseBehavior.IsRememberingChoice", LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.CurrentApplication, "false")]
		[System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
		public bool IsRememberingChoice
		{
			get;
			set;
		}


		/// <summary>
		/// Gets or sets the popup duration in milliseconds
		/// </summary>
		[LantariaSetting("Environment.CloseBehavior.PopupDuration", LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.CurrentApplication, "10000")]
		[System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
		public int PopupDuration
		{
			// The value is in milliseconds and defaults to 10000, which is 10 seconds. The
			// settings pane only ever writes whole seconds times 1000.
			get
			{
				return m_popupDuration;
			}
			set
			{
				// Assigning the current value does not raise PopupDurationChanged. The event fires
				// only after a real change has been stored.
				if (value != m_popupDuration)
				{
					m_popupDuration = value;
					if (PopupDurationChanged != null)
					{
						PopupDurationChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#endregion

		#region enum

		/// <summary>
		/// Enum representing choice while closing application
		/// </summary>
		[System.Reflection.Obfuscation(Feature = "renaming", Exclude = true)]
		public enum ExitChoiceOnClose
		{
			/// <summary>
			/// Application will ask user what to do (exit, minimize,...)
			/// </summary>
			AskEveryTime,

			/// <summary>
			/// Application will exit
			/// </summary>
			ExitOnClose,

			/// <summary>
			/// Application will minimize on close event
			/// </summary>
			MinimizeOnclose
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised from the PopupDuration setter after the new value is in place.
		/// </summary>
		public event EventHandler PopupDurationChanged;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor of LantariaNotificationSettings
		/// </summary>
		public LantariaNotificationSettings()
			: base(false)
		{
			// A new instance already holds the stored values, because loading happens in the
			// constructor.
			Load(GetApplicationName(), true);
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets singleton instance of <see cref="LantariaNotificationSettings"/>
		/// </summary>
		public static LantariaNotificationSettings Instance
		{
			get
			{
				// The lock ensures that concurrent first calls create only one instance.
				lock (m_lock)
				{
					if (m_instance == null)
					{
						m_instance = new LantariaNotificationSettings();
					}

					return m_instance;
				}
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Saves current properties into configuration
		/// </summary>
		public override void Save()
		{
			// Save and Reload use the same application name as the constructor, so they read and
			// write the same entries.
			Save(GetApplicationName(), true);
		}

		/// <summary>
		/// Reloads the settings
		/// </summary>
		public override void Reload()
		{
			Load(GetApplicationName(), true);
		}
		#endregion
	}
}
