/*
 * Builds a lookup from integer keys to strings. The first request loads an embedded resource whose
 * name comes from Decode(0), then reads strings from it one after another until the stream ends.
 * Get then looks up a key in that dictionary.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configurators.Infrastructure
{
	internal sealed class StringTable
	{
		delegate string StringDecoder(int key);

		sealed class Table
		{
			static readonly StringDecoder Decoder;
			public static readonly Table Instance;
			Dictionary<int, string> _strings;

			static Table()
			{
				Decoder = new StringDecoder(StringTable.Decode);
				Instance = new Table();
			}

			private Table()
			{
				System.IO.Stream stream = HiddenResourceStream.Open(System.Reflection.Assembly.GetExecutingAssembly().
					GetManifestResourceStream(Decoder(0)));
				long length = stream.Length;
				System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
				_strings = new Dictionary<int, string>();
				while (stream.Position < length)
				{
					// Each key comes from the string's byte offset: offset 0 gives (0 + 36) ^
					// 25443. Duplicate keys would make Add throw.
					_strings.Add(((int) stream.Position + 36) ^ 25443,
						reader.ReadString());
				}
			}

			public string Get(int key)
			{
				return _strings[key];
			}
		}

		public static string Get(int key)
		{
			return Table.Instance.Get(key);
		}

		public static string Decode(int key)
		{
			char[] characters = "\f\u0016/3\u0014".ToCharArray();
			int length = characters.Length;
			// XORs each character with 99 and the key, walking from the last character to the
			// first.
			while (--length >= 0)
				characters[length] = (char) (characters[length] ^ 99 ^ key);
			return new string(characters);
		}
	}
}
