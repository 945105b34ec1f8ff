// Stands in for Rebex ZipItem and ZipItemCollection: one archive entry or folder, read through System.IO.Compression.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Rebex.IO;

namespace Rebex.IO.Compression
{
	public class ZipItem
	{
		private static readonly uint[] CrcTable = CreateCrcTable();

		private readonly ZipArchive _archive;

		private readonly ZipArchiveEntry _entry;

		public string Path { get; }

		public string Name
		{
			get
			{
				int index = Path.LastIndexOf('/');
				return index < 0 ? Path : Path.Substring(index + 1);
			}
		}

		public bool IsDirectory => _entry == null || _entry.FullName.EndsWith("/");

		public bool IsFile => !IsDirectory;

		public long Length
		{
			get
			{
				if (IsDirectory)
				{
					return 0L;
				}
				try
				{
					return _entry.Length;
				}
				catch (InvalidOperationException)
				{
					long length = 0L;
					ReadContent(delegate(byte[] buffer, int count)
					{
						length += count;
					});
					return length;
				}
			}
		}

		public DateTime? LastWriteTime
		{
			get
			{
				if (_entry == null)
				{
					return null;
				}
				return _entry.LastWriteTime.DateTime;
			}
		}

		public uint Crc32
		{
			get
			{
				if (IsDirectory)
				{
					return 0u;
				}
				uint crc = uint.MaxValue;
				ReadContent(delegate(byte[] buffer, int count)
				{
					for (int i = 0; i < count; i++)
					{
						crc = CrcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
					}
				});
				return ~crc;
			}
		}

		internal ZipItem(ZipArchive archive, string path, ZipArchiveEntry entry)
		{
			_archive = archive;
			Path = path;
			_entry = entry;
		}

		public long ExtractToStream(Stream outputStream)
		{
			if (outputStream == null)
			{
				throw new ArgumentNullException("outputStream");
			}
			if (IsDirectory)
			{
				throw new ZipException("Item '" + Path + "' is a folder.", ArchiveProblemType.ItemNotFound);
			}
			long written = 0L;
			ReadContent(delegate(byte[] buffer, int count)
			{
				outputStream.Write(buffer, 0, count);
				written += count;
			});
			return written;
		}

		public void Delete()
		{
			_archive.Delete(Path, TraversalMode.Recursive);
		}

		private void ReadContent(Action<byte[], int> consume)
		{
			using (Stream stream = _archive.OpenEntry(_entry.FullName))
			{
				byte[] buffer = new byte[81920];
				int count;
				while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					consume(buffer, count);
				}
			}
		}

		private static uint[] CreateCrcTable()
		{
			uint[] table = new uint[256];
			for (uint i = 0u; i < 256; i++)
			{
				uint value = i;
				for (int j = 0; j < 8; j++)
				{
					value = ((value & 1) != 0) ? (0xEDB88320u ^ (value >> 1)) : (value >> 1);
				}
				table[i] = value;
			}
			return table;
		}
	}

	public class ZipItemCollection : IEnumerable<ZipItem>, IEnumerable
	{
		private readonly List<ZipItem> _items;

		public int Count => _items.Count;

		public ZipItem this[int index] => _items[index];

		internal ZipItemCollection(IEnumerable<ZipItem> items)
		{
			_items = new List<ZipItem>(items);
		}

		public IEnumerator<ZipItem> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
