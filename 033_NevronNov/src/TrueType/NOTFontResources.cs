using System;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Diagnostics;
using Nevron.Nov.IO;
using System.IO;
using Nevron.Nov.Internal;

// a TrueType font installed on the system (its install location)
namespace Nevron.Nov.TrueType
{
	/// <summary>
	/// Corresponds to a font file installed on the system.
	/// </summary>
	public class NOTFileInstalledFont : NOTPhysicalFont
	{
		#region Private Fields
		private string m_FileName; //Font install location file name
		#endregion

		#region Construction
		/// <summary>
		/// Constructs a FontInstalledLocation from a filename string.
		/// </summary>
		/// <param name="fileName">Physical file name string</param>
		public NOTFileInstalledFont(string fileName)
		{
			m_FileName = fileName;
			// The header is parsed during construction, so the file must exist and be readable
			// when the object is created.
			SetHeader();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets a string that contains a unique location URL.
		/// </summary>
		public override string URL
		{
			// The file name serves as the URL, compared case-insensitively by
			// GetInstalledFontExact.
			get { return m_FileName; }
		}
		#endregion

		#region Public Methods
		public override Stream GetFontStream()
		{
			// Each call opens a new read-only stream that the caller must dispose.
			return new System.IO.FileStream(m_FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		}
		#endregion
	}

	/// <summary>
	/// Corresponds to a font data stored in memory.
	/// </summary>
	public class NOTMemoryInstalledFont : NOTPhysicalFont
	{
		#region Private Fields
		private byte[] m_FontBytes; // font bytes
		#endregion

		#region Construction
		/// <summary>
		/// Constructs a TTFontMemInstallInfo from a byte array.
		/// </summary>
		/// <param name="bytes">Byte array</param>
		public NOTMemoryInstalledFont(byte[] bytes)
		{
			m_FontBytes = bytes;
			// The byte array is wrapped, not copied, so later changes to it affect parsing and
			// reading.
			SetHeader();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets a string that contains a unique location URL.
		/// </summary>
		public override string URL
		{
			// Every memory font shares this URL, so URL lookup cannot tell memory fonts apart and
			// returns the first.
			get { return "Memory"; }
		}
		#endregion

		#region Public Methods
		public override Stream GetFontStream()
		{
			return new System.IO.MemoryStream(m_FontBytes);
		}
		#endregion
	}
}
