using System;

namespace Nevron.Nov
{
    /// <summary>
    /// Class NLicense is used to compose a license consisting of several license keys.
    /// </summary>
    public sealed class NLicense 
    {
        #region Fields
        
        private NLicenseKey[]	m_LicenseKeys;
        
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NLicense()
        {
		    this.m_LicenseKeys = new NLicenseKey[0];
        }

        /// <summary>
        /// Constructs a license from an array of NLicenseKeys that will be copied.
        /// </summary>
        /// <param name="licenseKeys">the license keys to copy.</param>
        public NLicense(NLicenseKey[] licenseKeys)
        {
            if (licenseKeys == null)
            {
                throw new System.ArgumentNullException();
            }

			// Keeps the given array itself, not a copy, so later changes by the caller show
			// through this license.
			this.m_LicenseKeys = licenseKeys;
        }

        /// <summary>
        /// Constructs an NLicense from a string specification.
        /// </summary>
        /// <param name="license">the string specification.</param>
        public NLicense(string license)
        {
			// Empty entries, such as from ",," or a trailing comma, are skipped. A null string
			// throws.
			string[] arr = license.Split(',');
            int arrLength = arr.Length;
            int count = 0;
            NLicenseKey[] keys = new NLicenseKey[arrLength];
            for (int i = 0; i < arrLength; i++)
            {
                string key = arr[i];
                if (key.Length > 0)
                {
                    try
                    {
                        // NLicenseKey falls back to an all-zero key for bad text instead of
                        // throwing, so malformed entries still take a slot.
                        keys[count++] = new NLicenseKey(arr[i]);
                    }
                    catch (Exception e)
                    {
                        NTrace.WriteException("Faield to create NLicenseKey", e);
                    }
                }
            }
            // Trims the array when some entries were skipped; for example "a,,b" has 3 entries but
            // 2 keys.
            if (arrLength != count)
            {
                NLicenseKey[] newKeys = new NLicenseKey[count];
                Array.Copy(keys, newKeys, count);
                keys = newKeys;
            }
			this.m_LicenseKeys = keys;            
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the string representation of this license.
        /// </summary>
        public string LicenseKey
        {
            get
            {
                string text = "";
				for (int i = 0; i < this.m_LicenseKeys.Length; i++)
				{
					// Keys are joined with commas and no trailing comma, matching the format the
					// string constructor parses.
					text += this.m_LicenseKeys[i].ToString();
					if (i != this.m_LicenseKeys.Length - 1)
					{
						text += ",";
					}
				}
				return text;
            }
        }
        

        /// <summary>
        /// Gets the license keys of this license.
        /// </summary>
        public NLicenseKey[] LicenseKeys
        {
            get
            {
				// Returns the internal array; callers can change its contents in place.
				return this.m_LicenseKeys;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Appends the keys from a given license.
        /// </summary>
        /// <param name="license">the license to append.</param>
        public void AppendLicense(NLicense license)
        {
            NLicenseKey[] keys = license.LicenseKeys;
            
            int numKeys = keys.Length;
            for (int i = 0; i < numKeys; i++)
            {
                this.AppendKey(keys[i]);            
            }
        }
        #endregion

        #region Internal Methods

        internal void Reset()
        {
			this.m_LicenseKeys = new NLicenseKey[0];
        }
        internal void AppendKey(NLicenseKey licenseKey)
        {
            // Duplicates, compared by byte content through NLicenseKey.Equals, are not added
            // twice.
            if (!this.Contains(licenseKey))
            {
				int num = this.m_LicenseKeys.Length;
                // Grows by one element per call, so appending n keys copies the array n times.
                NLicenseKey[] array = new NLicenseKey[num + 1];
				Array.Copy(this.m_LicenseKeys, array, num);
				array[num] = licenseKey;
				this.m_LicenseKeys = array;
            }
        }
        internal bool Contains(NLicenseKey licenseKey)
        {
			for (int i = this.m_LicenseKeys.Length, j = 0; j < i; j++)
			{
				NLicenseKey nlicenseKey = this.m_LicenseKeys[j];
				if (nlicenseKey.Equals(licenseKey))
				{
					return true;
				}
			}
			return false;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Makes a copy of this object and returns it as a System.Object.
        /// </summary>
        public object Clone()
        {
			int num = this.m_LicenseKeys.Length;
			NLicenseKey[] array = new NLicenseKey[num];
			for (int i = 0; i < num; i++)
			{
				// Each key's bytes are cloned, so the copy shares no arrays with this license.
				array[i] = (NLicenseKey)this.m_LicenseKeys[i].Clone();
			}
			return new NLicense(array);
		}
        #endregion

    }
}
