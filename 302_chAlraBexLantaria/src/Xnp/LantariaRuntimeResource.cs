using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Xnp
{
	/// <summary>
	/// Class to help using runtime resources 
	/// </summary>
	internal sealed class LantariaRuntimeResource
	{
        private delegate string ResourceProvider(int index);

		/// <summary>
		/// Returns the string associated with the resource index.
		/// </summary>
		/// <param name="index">Index for the requested string.</param>
		/// <returns>Requested string.</returns>
		public static string Str(int index)
		{
			// An index with no stored entry throws KeyNotFoundException. The first call builds the
			// whole table.
			return ResourceTable.ManagerProxy.GetString(index);
		}

		/// <summary>
		/// Encoded strings retriever
		/// </summary>
		/// <param name="key">Key for the requested string.</param>
		/// <returns>Requested string.</returns>
		public static string GetStr(int key)
		{
			char[] theChars = "èÍÂèÔ".ToCharArray();
			int thePosition = theChars.Length;
			while (--thePosition >= 0)
			{
				// Each character is XORed with 132 and with key, so the result depends on key.
				theChars[thePosition] = (char)(theChars[thePosition] ^ 132 ^ key);
			}
			return new string(theChars);
		} // End GetStr

		private sealed class ResourceTable
		{
			/// <summary>
			/// Index 0 yields the name of the manifest resource that the table is read from.
			/// </summary>
			private static readonly ResourceProvider ResourceReader = GetStr;

			/// <summary>
			/// ResourceTable instance.
			/// class will be instantiated on first call to the static 
			/// members of this class.
			/// </summary>
			public static readonly ResourceTable ManagerProxy = new ResourceTable();

			private Dictionary<int, string> myManager;

			private ResourceTable()
			{	
				// create resource manager
				Stream theImagesStream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceReader(0)));
				long theImagesCount = theImagesStream.Length;
				BinaryReader theImagesReader = new BinaryReader(theImagesStream);
				myManager = new Dictionary<int, string>();
				// Add all string lines to the array
				while (theImagesStream.Position < theImagesCount)
				{
					// The key is derived from the stream position before the read, for example
					// position 0 gives (0 + 49) ^ 10851 = 10834. Two equal keys would make Add
					// throw.
					myManager.Add(((int) theImagesStream.Position + 49) ^ 10851, theImagesReader.ReadString());
				} // End while
			}

			public string GetString(int index)
			{
				return myManager[index];
			}
		}
	}
}
