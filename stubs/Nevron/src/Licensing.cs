// Stand-in for Nevron licensing: holds the licence handed over by the application, validates nothing
using System.Collections.Generic;

namespace Nevron
{
	public class NLicenseKey
	{
		public NLicenseKey(string key)
		{
			Key = key;
		}

		public string Key { get; }
	}

	public class NLicense
	{
		public NLicense(List<NLicenseKey> keys)
		{
			Keys = keys ?? new List<NLicenseKey>();
		}

		public List<NLicenseKey> Keys { get; }
	}

	public class NLicenseManager
	{
		private static readonly NLicenseManager s_instance = new NLicenseManager();

		private NLicense m_license;

		public static NLicenseManager Instance => s_instance;

		public NLicense License => m_license;

		public bool LockLicense { get; set; }

		public void SetLicense(NLicense license)
		{
			if (!LockLicense)
			{
				m_license = license;
			}
		}
	}
}
