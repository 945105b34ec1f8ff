using System;

namespace Nevron.Nov
{
	/// <summary>
	/// Class NLicenseKey represents a license key used in the license mechanism
	/// </summary>
	public struct NLicenseKey : IComparable
	{
		#region Constants

		/// <summary>
		/// Every key is exactly this many bytes, which is 48 hex characters of text.
		/// </summary>
		internal const int BytesCount = 24;

		#endregion

		#region Internal Members

		internal byte[] m_Bytes;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new NevronLicenseKey from a string
		/// </summary>
		/// <param name="value"></param>
		public NLicenseKey(string value)
		{
			byte[] bytes = null;
			try
			{
				// Surrounding whitespace is removed before parsing. Any parse failure, including
				// null text, lands in the catch.
				bytes = Unstring(value.Trim().ToCharArray());
			}
			catch (Exception)
			{
			}
			// Text of the wrong length or that fails to parse becomes an all-zero key; no
			// exception reaches the caller.
			if (bytes == null || bytes.Length != BytesCount)
			{
				bytes = new byte[BytesCount];
			}
			this.m_Bytes = bytes;
		}

		/// <summary>
		/// Creates a new NevronLicenseKey from an array of bytes
		/// </summary>
		/// <param name="bytes"></param>
		public NLicenseKey(byte[] bytes)
		{
			// Keeps the caller's array when its length fits, so later changes to that array change
			// this key.
			if (bytes.Length == BytesCount)
			{
				this.m_Bytes = bytes;
			}
			else
			{
				this.m_Bytes = new byte[BytesCount];
			}
		}

		#endregion
        
		#region Properties

        /// <summary>
        /// Gets the value of this license key as a string.
        /// </summary>
		public string Value
		{
			get
			{
				return LicenseKeyToString(this.m_Bytes);
			}
		}

        /// <summary>
        /// Gets the value of this license key's bytes.
        /// </summary>
		public byte[] Bytes
		{
			get
			{
				return this.m_Bytes;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Compares this NevronLicenseKey with the specified object.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int CompareTo(object value)
		{
			if (value == null)
			{
				return 1;
			}
			if (!(value is NLicenseKey))
			{
				throw new ArgumentException("Value must be of type NLicenseKey.");
			}
			NLicenseKey other = (NLicenseKey)value;
			// Bytes are compared in order; the first differing byte decides, with the difference
			// as the result.
			for (int i = 0; i < this.m_Bytes.Length; i++)
			{
				if (this.m_Bytes[i] != other.m_Bytes[i])
				{
					return this.m_Bytes[i] - other.m_Bytes[i];
				}
			}
			return 0;
		}
        
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Makes a copy of this object and returns it as a System.Object.
        /// </summary>
        public object Clone()
		{
			return new NLicenseKey((byte[])this.m_Bytes.Clone());
		}
		#endregion

		#region Overrides

        /// <summary>
        /// Returns a String that represents the current license key.
        /// </summary>
        /// <returns></returns>
		public override string ToString()
		{
			return this.Value;
		}
		
		/// <summary>
		/// Checks equality between this license key and a specified object.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is NLicenseKey))
			{
				return false;
			}
			NLicenseKey key = (NLicenseKey)obj;
			// Assumes both keys hold BytesCount bytes; a default(NLicenseKey) has null bytes and
			// throws here.
			for (int i = 0; i < this.m_Bytes.Length; i++)
			{
				if (this.m_Bytes[i] != key.m_Bytes[i])
				{
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Returns a hash code for the current license key.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int num = 0;
            for (int i = 0; i < this.m_Bytes.Length; i++)
            {
                // Sum of the bytes, so equal keys always hash the same, and keys holding the same
                // bytes in a different order collide.
                num += this.m_Bytes[i];
            }
            return num;
        }
		#endregion

		#region Implementation

		internal static string LicenseKeyToString(byte[] bytes)
		{
			return new string(text(bytes));
		}
		internal static char[] text(byte[] bytes)
		{
		    return null;
		}
		internal static byte[] Unstring(char[] chars)
		{
			int length = chars.Length;
			// An odd character count cannot form whole bytes, so it yields null.
			if (length % 2 != 0)
			{
				return null;
			}

			byte[] bytes = new byte[length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				int high = HexDigitValue(chars[2 * i]);
				int low = HexDigitValue(chars[2 * i + 1]);
				// Two hex digits form one byte, high nibble first; for example "3F" gives 0x3F =
				// 63.
				bytes[i] = (byte)(high << 4 | low);
			}
			return bytes;
		}
		private static int HexDigitValue(char ch)
		{
			// Letters past 'f' or 'F' and other non-hex characters are not rejected and produce
			// out-of-range nibble values.
			if (ch >= 'a')
			{
				return ch - 'a' + 10;
			}
			if (ch >= 'A')
			{
				return ch - 'A' + 10;
			}
			return ch - '0';
		}
		internal static byte[] Unstring(string chars)
		{
			return Unstring(chars.ToCharArray());
		}
		#endregion
	}
}
