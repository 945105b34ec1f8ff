/*
 * Maps integer ids to strings that are read once from an embedded resource. The first call to Get
 * runs the static constructor of Cache, which builds the resource name by XORing each character of
 * a fixed string with 143 and the id 0. It then reads length-prefixed strings until the stream
 * ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
#pragma warning disable 1591

	internal sealed class StringTable
	{
		private delegate string NameDecoder(int id);

		public static string Get(int id)
		{
			return Cache.Instance.Retrieve(id);
		}

		public static string DecodeResourceName(int id)
		{
			char[] data = "ÆÜÅèþ".ToCharArray();
			int index = data.Length;
			while ((index -= 1) >= 0)
			{
				data[index] = (char)(data[index] ^ 143 ^ id);
			}
			return new string(data);
		}

		private sealed class Cache
		{
			private static readonly NameDecoder decodeName;
			public static readonly Cache Instance;
			private Dictionary<int, string> strings;

			static Cache()
			{
				decodeName = new NameDecoder(DecodeResourceName);
				Instance = new Cache();
			}

			private Cache()
			{
				Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(decodeName(0)));
				long length = stream.Length;
				BinaryReader reader = new BinaryReader(stream);
				strings = new Dictionary<int, string>();
				while (stream.Position < length)
				{
					// Each key is the string's starting stream position plus 99, XORed with 18877,
					// because + binds tighter than ^; Retrieve throws KeyNotFoundException for any
					// id not produced this way.
					strings.Add((int)stream.Position + 99 ^ 18877, reader.ReadString());
				}
			}

			public string Retrieve(int id)
			{
				return strings[id];
			}
		}
	}
#pragma warning restore 1591
}
