using System;

namespace ch.AlraBex.Lantaria.Settings
{
	public abstract class LantariaSingletonSettingsBase<T> : LantariaSettingsBase where T : LantariaSingletonSettingsBase<T>
	{
		private static readonly object _instanceLock = new object();

		private static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (_instanceLock)
					{
						if (_instance == null)
						{
							T instance = (T)Activator.CreateInstance(typeof(T), true);
							instance.Reload();
							_instance = instance;
						}
					}
				}
				return _instance;
			}
		}

		public abstract T Clone();
	}
}
