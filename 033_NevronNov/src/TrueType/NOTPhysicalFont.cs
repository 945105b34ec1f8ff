using System.IO;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Diagnostics;
using Nevron.Nov.IO;
using Nevron.Nov.Graphics;
using Nevron.Nov.Internal;

namespace Nevron.Nov.TrueType
{
	/// <summary>
	/// Serves as a base class for all physical font types.
	/// </summary>
	public abstract class NOTPhysicalFont
	{
		#region Abstract Properties
		/// <summary>
		/// Gets a string that contains a unique location URL.
		/// </summary>
		public abstract string URL { get; }
		#endregion

		#region Abstract Methods
		public abstract Stream GetFontStream();
		#endregion

		#region Public Methods
		/// <summary>
		/// Class constructor.
		/// </summary>
		public NOTPhysicalFont()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Get the installed fonts.
		/// </summary>
		public NOTInstalledFont[] InstalledFonts
		{
			get
			{
				return m_InstalledFonts;
			}
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Parses the header of the installed font file.
		/// </summary>
		internal void SetHeader()
		{
			// The stream from GetFontStream is disposed here; SetHeader runs in the base
			// constructor path, so derived fields must already be set.
			using (Stream stm = GetFontStream())
			{
				long[] headerOffsets;
				using (BinaryReader reader = new BinaryReader(stm))
				{
					uint fontCode = reader.ReadUInt32();
					// Font files store numbers big-endian, so each value read is flipped to host
					// order.
					fontCode = NHostBitConvert.FlipEndians(fontCode);
					// The 'ttcf' tag marks a collection with one table directory offset per face;
					// any other tag is one font at offset 0.
					if (fontCode == (((uint)'t' << 24) | ((uint)'t' << 16) | ((uint)'c' << 8) | (uint)'f'))
					{
						ushort majorVersion = NHostBitConvert.FlipEndians(reader.ReadUInt16());
						ushort minorVersion = NHostBitConvert.FlipEndians(reader.ReadUInt16());
						uint faceCount = NHostBitConvert.FlipEndians(reader.ReadUInt32());
						// A collection with zero faces returns early and leaves InstalledFonts
						// null.
						if (faceCount <= 0)
							return;
						// Each offset takes 4 bytes, so a face count larger than the remaining
						// bytes divided by 4 cannot be valid and is rejected before allocation.
						if (stm.CanSeek && faceCount > (stm.Length - stm.Position) / 4)
							throw new EndOfStreamException();

						// For a single font the default-initialized array holds offset 0, the
						// start of the file.
						headerOffsets = new long[faceCount];

						for (int i = 0; i < faceCount; i++)
							headerOffsets[i] = NHostBitConvert.FlipEndians(reader.ReadUInt32());
					}
					else
						headerOffsets = new long[1];
				}

				int cnt = headerOffsets.Length;
				m_InstalledFonts = new NOTInstalledFont[cnt];
				for (int i = 0; i < cnt; i++)
					m_InstalledFonts[i] = new NOTInstalledFont(this, headerOffsets[i]);
			}
		}
		#endregion

		#region Fields
		private NOTInstalledFont[] m_InstalledFonts;
		#endregion
	}
}
