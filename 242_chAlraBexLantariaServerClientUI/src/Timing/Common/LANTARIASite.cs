using System;

namespace ch.AlraBex.Lantaria.Timing.Common
{
	public class LANTARIASite : ILantariaSite
	{
		private static readonly LANTARIASite m_instance = new LANTARIASite();

		private readonly object m_syncLock = new object();

		private bool m_isTimeSynchroMasterMode;

		private bool m_isTimeZoneDefinedByUser;

		private TimeZoneDescriptor m_timeZoneDescriptor;

		public event EventHandler<ILantariaSite, EventArgs> SettingsChanged;

		public static LANTARIASite Instance => m_instance;

		public bool IsTimeSynchroMasterMode
		{
			get
			{
				lock (m_syncLock)
				{
					return m_isTimeSynchroMasterMode;
				}
			}
			set
			{
				lock (m_syncLock)
				{
					if (m_isTimeSynchroMasterMode == value)
					{
						return;
					}
					m_isTimeSynchroMasterMode = value;
				}
				OnSettingsChanged();
			}
		}

		public bool IsTimeZoneDefinedByUser
		{
			get
			{
				lock (m_syncLock)
				{
					return m_isTimeZoneDefinedByUser;
				}
			}
			set
			{
				lock (m_syncLock)
				{
					if (m_isTimeZoneDefinedByUser == value)
					{
						return;
					}
					m_isTimeZoneDefinedByUser = value;
				}
				OnSettingsChanged();
			}
		}

		public bool OverrideTimeZone
		{
			get
			{
				lock (m_syncLock)
				{
					return m_isTimeZoneDefinedByUser && m_timeZoneDescriptor != null;
				}
			}
		}

		public TimeZoneDescriptor TimeZoneDescriptor
		{
			get
			{
				lock (m_syncLock)
				{
					return m_timeZoneDescriptor ?? new TimeZoneDescriptor(TimeZoneInfo.Local);
				}
			}
		}

		private LANTARIASite()
		{
		}

		public void SetTimeZoneDescriptor(TimeZoneDescriptor timeZoneDescriptor)
		{
			if (timeZoneDescriptor == null)
			{
				throw new ArgumentNullException(nameof(timeZoneDescriptor));
			}
			lock (m_syncLock)
			{
				m_timeZoneDescriptor = timeZoneDescriptor;
			}
			OnSettingsChanged();
		}

		private void OnSettingsChanged()
		{
			SettingsChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
