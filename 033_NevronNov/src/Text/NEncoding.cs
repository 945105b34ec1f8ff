using System;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Internal;
namespace Nevron.Nov.Text
{
	/// <summary>
	/// Represents a character encoding.
	/// </summary>
	public abstract class NEncoding
	{
		#region Constructors
		/// <summary>
		/// Class constructor.
		/// </summary>
		protected NEncoding()
		{
			// The fallback character and byte both start as the question mark, so CanEncodeChar
			// treats '?' as always encodable.
			m_FallbackChar = '?';
			m_FallbackByte = (byte)'?';
			m_Aliases = new NList<string>();
			// The constructor reads the abstract Name before the derived constructor runs, so a
			// derived Name must not depend on fields set in its own constructor, or a null alias
			// is stored.
			m_Aliases.Add(this.Name);
		}
		#endregion

		#region Abstract Members
		/// <summary>
		/// Gets the name of the encoding.
		/// </summary>
		public abstract string Name { get; }
		/// <summary>
		/// Gets the code page identifier of the encoding.
		/// </summary>
		public abstract int CodePage { get; }
		/// <summary>
		/// When overridden in a derived class, calculates the number of bytes produced by encoding a set of characters from the specified character buffer.
		/// </summary>
		/// <param name="str">The character array containing the set of characters to encode.</param>
		/// <param name="charIndex">The index of the first character to encode.</param>
		/// <param name="charCount">The number of characters to encode.</param>
		/// <returns>The number of bytes produced by encoding the specified characters.</returns>
		public abstract int GetByteCount(char[] str, ref int charIndex, int charCount);
		/// <summary>
		/// When overridden in a derived class, encodes a set of characters from the specified character array into the specified byte array.
		/// Updates the charIndex after its execution.
		/// </summary>
		/// <param name="str">The character array containing the set of characters to encode.</param>
		/// <param name="charIndex">The index of the first character to encode.</param>
		/// <param name="charCount">The number of characters to encode.</param>
		/// <param name="bytes">The byte array to contain the resulting sequence of bytes.</param>
		/// <param name="byteIndex">The index at which to start writing the resulting sequence of bytes.</param>
		/// <returns>The actual number of bytes written into bytes.</returns>
		public abstract int GetBytes(char[] str, ref int charIndex, int charCount, byte[] bytes, int byteIndex);


		/// <summary>
		/// When overridden in a derived class, calculates the number of characters produced by decoding a sequence of bytes from the specified byte array.
		/// </summary>
		/// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
		/// <param name="byteIndex">The index of the first byte to decode.</param>
		/// <param name="byteCount">The number of bytes to decode.</param>
		/// <returns>The number of characters produced by decoding the specified sequence of bytes.</returns>
		public abstract int GetCharCount(byte[] bytes, ref int byteIndex, int byteCount);
		/// <summary>
		/// When overridden in a derived class, decodes a sequence of bytes from the specified byte array into the specified character array.
		/// Updates the byteIndex after its execution.
		/// </summary>
		/// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
		/// <param name="byteIndex">The index of the first byte to decode.</param>
		/// <param name="byteCount">The number of bytes to decode.</param>
		/// <param name="chars">The character array to contain the resulting set of characters.</param>
		/// <param name="charIndex">The index at which to start writing the resulting set of characters.</param>
		/// <returns>The actual number of characters written into chars.</returns>
		public abstract int GetChars(byte[] bytes, ref int byteIndex, int byteCount, char[] chars, int charIndex);
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the character used instead of characters that cannot be encoded.
		/// </summary>
		public char FallbackCharacter { get { return m_FallbackChar; } set { m_FallbackChar = value; } }
		/// <summary>
		/// Gets or sets the byte used instead of characters that cannot be encoded.
		/// </summary>
		public byte FallbackByte { get { return m_FallbackByte; } set { m_FallbackByte = value; } }
		#endregion

		#region Public Methods
		/// <summary>
		/// Adds a new alias to this encoding.
		/// </summary>
		/// <param name="name">New encoding alias</param>
		public void AddAlias(string name)
		{
			// Aliases are compared case-insensitively, so adding "utf-8" after "UTF-8" leaves the
			// list unchanged.
			if (IsAliasOf(name))
				return;

			m_Aliases.Add(name);
		}
		/// <summary>
		/// Checks whether the specified name is an alias of this encoding.
		/// </summary>
		/// <param name="name">Alias</param>
		/// <returns>True if the specified name is an alias of this encoding.</returns>
		public bool IsAliasOf(string name)
		{
			for (int i = 0, count = m_Aliases.Count; i < count; i++)
			{
				// A null entry in the alias list would throw here; a null name argument simply
				// never matches.
				if (m_Aliases[i].Equals(name, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Calculates the number of bytes produced by encoding all the characters in the specified string.
		/// </summary>
		/// <param name="str">The string containing the set of characters to encode.</param>
		/// <returns>The number of bytes produced by encoding the specified characters.</returns>
		public int GetByteCount(string str)
		{
			// The string is copied to a char array first; a null string throws before any counting
			// happens.
			return GetByteCount(str.ToCharArray(), 0, str.Length);
		}

		/// <summary>
		/// Calculates the number of bytes produced by encoding all the characters in the specified array.
		/// </summary>
		/// <param name="chars">The characters to encode.</param>
		/// <returns>The number of bytes produced by encoding the specified characters.</returns>
		public int GetByteCount(char[] chars)
		{
			return GetByteCount(chars, 0, chars.Length);
		}

		/// <summary>
		/// Calculates the number of bytes produced by encoding a set of characters from the specified character array.
		/// </summary>
		/// <param name="str">The character array containing the characters to encode.</param>
		/// <param name="charIndex">The index of the first character to encode.</param>
		/// <param name="charCount">The number of characters to encode.</param>
		/// <returns>The number of bytes produced by encoding the specified characters.</returns>
		public int GetByteCount(char[] str, int charIndex, int charCount)
		{
			// The ref index is a local copy, so the abstract overload may advance it without
			// affecting the caller.
			return GetByteCount(str, ref charIndex, charCount);
		}

		/// <summary>
		/// Encodes all the characters in the specified string into a sequence of bytes.
		/// </summary>
		/// <param name="str">The string containing the characters to encode.</param>
		/// <returns>A byte array containing the results of encoding the specified set of characters.</returns>
		public byte[] GetBytes(string str)
		{
			return GetBytes(str.ToCharArray(), 0, str.Length);
		}

		/// <summary>
		/// Encodes all the characters in the specified array into a sequence of bytes.
		/// </summary>
		/// <param name="chars">The array of characters to encode.</param>
		/// <returns>A byte array containing the results of encoding the specified set of characters.</returns>
		public byte[] GetBytes(char[] chars)
		{
			return GetBytes(chars, 0, chars.Length);
		}

		/// <summary>
		/// Encodes a set of characters from the specified string into a sequence of bytes.
		/// </summary>
		/// <param name="str">The string containing the characters to encode.</param>
		/// <param name="charIndex">The index of the first character to encode.</param>
		/// <param name="charCount">The number of characters to encode.</param>
		/// <returns>A byte array containing the results of encoding the specified set of characters.</returns>
		public byte[] GetBytes(string str, int charIndex, int charCount)
		{
			return GetBytes(str.ToCharArray(), charIndex, charCount);
		}

		/// <summary>
		/// Encodes a set of characters from the specified character array into a sequence of bytes.
		/// </summary>
		/// <param name="chars">The character array containing the characters to encode.</param>
		/// <param name="charIndex">The index of the first character to encode.</param>
		/// <param name="charCount">The number of characters to encode.</param>
		/// <returns>A byte array containing the results of encoding the specified set of characters.</returns>
		public byte[] GetBytes(char[] chars, int charIndex, int charCount)
		{
			// Counting and encoding are two separate passes over the same range, so both must
			// agree on fallback handling or the buffer is sized wrong.
			byte[] retVal = new byte[GetByteCount(chars, charIndex, charCount)];
			// The index passed here is the original one, not the value the counting pass may have
			// advanced.
			GetBytes(chars, charIndex, charCount, retVal, 0);
			return retVal;
		}

		/// <summary>
		/// Encodes a set of characters from the specified character array into the specified byte array.
		/// </summary>
		/// <param name="chars">The character array containing the set of characters to encode.</param>
		/// <param name="charIndex">The index of the first character to encode.</param>
		/// <param name="charCount">The number of characters to encode.</param>
		/// <param name="bytes">The byte array to contain the resulting sequence of bytes.</param>
		/// <param name="byteIndex">The index at which to start writing the resulting sequence of bytes.</param>
		/// <returns>The actual number of bytes written into bytes.</returns>
		public int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
		{
			return GetBytes(chars, ref charIndex, charCount, bytes, byteIndex);
		}


		/// <summary>
		/// Decodes all the bytes in the specified byte array into a string.
		/// </summary>
		/// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
		/// <returns>A string that contains the results of decoding the specified sequence of bytes.</returns>
		public string GetString(byte[] bytes)
		{
			return GetString(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Decodes a sequence of bytes from the specified byte array into a string.
		/// </summary>
		/// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
		/// <param name="byteIndex">The index of the first byte to decode.</param>
		/// <param name="byteCount">The number of bytes to decode.</param>
		/// <returns>A string that contains the results of decoding the specified sequence of bytes.</returns>
		public string GetString(byte[] bytes, int byteIndex, int byteCount)
		{
			// An empty byte range gives an empty string, not null.
			char[] chars = GetChars(bytes, byteIndex, byteCount);
			return new string(chars);
		}

		/// <summary>
		/// Calculates the number of characters produced by decoding all the bytes in the specified byte array.
		/// </summary>
		/// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
		/// <returns>The number of characters produced by decoding the specified sequence of bytes.</returns>
		public int GetCharCount(byte[] bytes)
		{
			return GetCharCount(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Calculates the number of characters produced by decoding a sequence of bytes from the specified byte array.
		/// </summary>
		/// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
		/// <param name="byteIndex">The index of the first byte to decode.</param>
		/// <param name="byteCount">The number of bytes to decode.</param>
		/// <returns>The number of characters produced by decoding the specified sequence of bytes.</returns>
		public int GetCharCount(byte[] bytes, int byteIndex, int byteCount)
		{
			return GetCharCount(bytes, ref byteIndex, byteCount);
		}

		/// <summary>
		/// Decodes a sequence of bytes from the specified byte array into a array of characters.
		/// </summary>
		/// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
		/// <param name="byteIndex">The index of the first byte to decode.</param>
		/// <param name="byteCount">The number of bytes to decode.</param>
		/// <returns>A string that contains the results of decoding the specified sequence of bytes.</returns>
		public char[] GetChars(byte[] bytes, int byteIndex, int byteCount)
		{
			// The count pass receives its own copy of byteIndex, so the decode pass below still
			// starts at the caller's index.
			char[] retVal = new char[GetCharCount(bytes, byteIndex, byteCount)];
			GetChars(bytes, ref byteIndex, byteCount, retVal, 0);
			return retVal;
		}

		/// <summary>
		/// Decodes a sequence of bytes from the specified byte array into the specified character array.
		/// </summary>
		/// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
		/// <param name="byteIndex">The index of the first byte to decode.</param>
		/// <param name="byteCount">The number of bytes to decode.</param>
		/// <param name="chars">The character array to contain the resulting set of characters.</param>
		/// <param name="charIndex">The index at which to start writing the resulting set of characters.</param>
		/// <returns>The actual number of characters written into chars.</returns>
		public int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
		{
			return GetChars(bytes, ref byteIndex, byteCount, chars, charIndex);
		}

		/// <summary>
		/// Decodes all the bytes in the specified byte array into a array of characters.
		/// </summary>
		/// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
		/// <returns>A string that contains the results of decoding the specified sequence of bytes.</returns>
		public char[] GetChars(byte[] bytes)
		{
			// Decodes the whole array; the count and decode passes both cover every byte.
			int count = GetCharCount(bytes);
			char[] retVal = new char[count];
			GetChars(bytes, 0, bytes.Length, retVal, 0);
			return retVal;
		}

		/// <summary>
		/// Checks whether the specified character can be encoded.
		/// </summary>
		/// <param name="c">The character to encode.</param>
		/// <returns>True if the specified character can be encoded, false otherwise.</returns>
		public bool CanEncodeChar(char c)
		{
			//if the character is the fallback character, return true
			if (c == FallbackCharacter)
				return true;

			// One char and twelve bytes are allocated per call; the twelve bytes exceed
			// MaxBytesPerChar (6), leaving room for any single encoded char.
			char[] chars = new char[1];
			byte[] bytes = new byte[12];
			// Use the buffer-reusing overload in loops to avoid these allocations on each check.
			return CanEncodeChar(c, chars, bytes);
		}

		/// <summary>
		/// Check whether the specified character can be encoded reusing the specified buffers for the operation.
		/// This method is preferable when multiple character checks need to be performed, because a new buffer will not be allocated on every call.
		/// </summary>
		/// <param name="input">The character to encode.</param>
		/// <returns>True if the specified character can be encoded, false otherwise.</returns>
		internal bool CanEncodeChar(char input, char[] chars, byte[] bytes)
		{
			//if the character is the fallback character, return true
			if (input == FallbackCharacter)
				return true;

			// A character counts as encodable only if it survives a round trip: encode, decode,
			// and compare with the input. A fallback substitution fails the comparison.
			try
			{
				chars[0] = input;
				// The bytes buffer must hold at least MaxBytesPerChar bytes, or longer encodings
				// may overflow it.
				int byteCount = GetBytes(chars, 0, 1, bytes, 0);
				// Decoding overwrites chars[0], which is why the input is kept separately for the
				// comparison.
				GetChars(bytes, 0, byteCount, chars, 0);
				return chars[0] == input;
			}
			catch (Exception ex)
			{
				// Any exception during the round trip is logged and reported as "cannot encode"
				// rather than propagated.
				NTrace.WriteException("Failed to tranform char.", ex);
				return false;
			}
		}
		#endregion

		#region Static
		/// <summary>
		/// Gets a list of all supported encodings in the Text library.
		/// </summary>
		public static NEncoding[] Encodings
		{
			get
			{
				// Lazy initialization without a lock; two threads reading first at once may each
				// build an array, and one wins.
				if (ms_Encodings == null)
				{
					// The array order decides which encoding GetEncoding returns when two share a
					// code page or alias, since lookup takes the first match.
					ms_Encodings = new NEncoding[]
					{
						NUnicodeUTF8Encoding.Instance,
						NUnicodeUTF16LittleEndianEncoding.Instance,
						NUnicodeUTF16BigEndianEncoding.Instance,
						NCanadianFrenchEncoding.Instance,
						NCanadianFrenchXEncoding.Instance,
						NASCIIEncoding.Instance,
						NCentralEuropeanEncoding.Instance,
						NKoi8rEncoding.Instance,
						NWesternEuropeanEncoding.Instance,
						NCyrillicEncoding.Instance,
						NChineseSimplifiedEncoding.Instance,
						NChineseSimplifiedGBKEncoding.Instance,
						NChineseTraditionalEncoding.Instance,
						NChineseTraditionalHKEncoding.Instance,
						NChineseTraditionalMacEncoding.Instance,
						NChineseTraditionalXEncoding.Instance,
						NCroatianEncoding.Instance,
						NCyrillicWindowsEncoding.Instance,
						NCyrillicMacEncoding.Instance,
						NCzechEncoding.Instance,
						NDanishEncoding.Instance,
						NDutchEncoding.Instance,
						NGreekEncoding.Instance,
						NGreekMacEncoding.Instance,
						NHebrewEncoding.Instance,
						NHebrewMacEncoding.Instance,
						NIcelandicEncoding.Instance,
						NIcelandicMacEncoding.Instance,
						NJapaneseEncoding.Instance,
						NJapaneseMacEncoding.Instance,
						NKoreanEncoding.Instance,
						NKoreanJohabEncoding.Instance,
						NKoreanMacEncoding.Instance,
						NNorwegianEncoding.Instance,
						NPolishEncoding.Instance,
						NRomanianEncoding.Instance,
						NRomanianMacEncoding.Instance,
						NThaiEncoding.Instance,
					};
				}

				return ms_Encodings;
			}
		}
		/// <summary>
		/// Adds the specified custom encoding to the list of supported encodings.
		/// </summary>
		/// <param name="encoding">The encoding to add.</param>
		public static void AddCustomEncoding(NEncoding encoding)
		{
			// Duplicates are detected by the new encoding's Name against all existing aliases, not
			// by code page, so a custom encoding may reuse a built-in code page and stay hidden
			// behind it in GetEncoding(int).
			if (GetEncoding(encoding.Name) != null)
				throw new Exception("The specified encoding already exists in the list of supported encodings");

			// Reading Encodings first forces the built-in list to exist, so the custom encoding is
			// appended after all built-ins.
			NEncoding[] oldEncodings = Encodings;
			NEncoding[] newEncodings = new NEncoding[oldEncodings.Length + 1];
			NArrayHelpers<NEncoding>.Copy(oldEncodings, newEncodings, oldEncodings.Length);
			newEncodings[oldEncodings.Length] = encoding;

			// The array is replaced, not resized in place, so callers holding the old array keep
			// seeing the old contents.
			ms_Encodings = newEncodings;
		}
		/// <summary>
		/// Gets an encoding with the specified code page.
		/// </summary>
		/// <param name="codePage">The encoding code page.</param>
		/// <returns>An encoding with the specified code page.</returns>
		public static NEncoding GetEncoding(int codePage)
		{
			NEncoding[] encodings = Encodings;
			for (int i = 0, count = encodings.Length; i < count; i++)
			{
				NEncoding encoding = encodings[i];

				// Linear scan; the first encoding in list order with this code page wins.
				if (encoding.CodePage == codePage)
					return encoding;
			}

			// Null means no encoding has this code page; callers must check.
			return null;
		}
		/// <summary>
		/// Gets an encoding that has an alias with the specified name.
		/// </summary>
		/// <param name="name">The name to search for.</param>
		/// <returns>An encoding that has an alias with the specified name.</returns>
		public static NEncoding GetEncoding(string name)
		{
			NEncoding[] encodings = Encodings;
			for (int i = 0, count = encodings.Length; i < count; i++)
			{
				NEncoding encoding = encodings[i];

				// Matching goes through aliases, so any registered alias finds the encoding,
				// case-insensitively.
				if (encoding.IsAliasOf(name))
					return encoding;
			}

			return null;
		}

		/// <summary>
		/// Gets the Unicode encoding in UTF-8 format.
		/// </summary>
		public static NEncoding UTF8
		{
			get { return NUnicodeUTF8Encoding.Instance; }
		}
		/// <summary>
		/// Gets the Unicode encoding in UTF-16 format with little endian byte order.
		/// </summary>
		public static NEncoding UTF16LittleEndian
		{
			get { return NUnicodeUTF16LittleEndianEncoding.Instance; }
		}
		/// <summary>
		/// Gets the Unicode encoding in UTF-16 format with big endian byte order.
		/// </summary>
		public static NEncoding UTF16BigEndian
		{
			get { return NUnicodeUTF16BigEndianEncoding.Instance; }
		}

		/// <summary>
		/// Gets the ASCII encoding.
		/// </summary>
		public static NEncoding ASCII
		{
			get { return NASCIIEncoding.Instance; }
		}

		/// <summary>
		/// Gets the Western European encoding.
		/// </summary>
		public static NEncoding WesternEuropean
		{
			get { return NWesternEuropeanEncoding.Instance; }
		}
		/// <summary>
		/// Gets the Central European encoding.
		/// </summary>
		public static NEncoding CentralEuropean
		{
			get { return NCentralEuropeanEncoding.Instance; }
		}
		/// <summary>
		/// Gets the Cyrillic encoding.
		/// </summary>
		public static NEncoding Cyrillic
		{
			get { return NCyrillicEncoding.Instance; }
		}
		/// <summary>
		/// Gets the Koi8-r encoding.
		/// </summary>
		public static NEncoding Koi8r
		{
			get { return NKoi8rEncoding.Instance; }
		}
		#endregion

		#region Fields
		protected NList<string> m_Aliases;
		private char m_FallbackChar;
		private byte m_FallbackByte;
		/// <summary>
		/// Upper bound on bytes one character can produce; scratch buffers for single-char encoding
		/// must be at least this long.
		/// </summary>
		internal const int MaxBytesPerChar = 6;
		private static NEncoding[] ms_Encodings;
		#endregion
	}
}
