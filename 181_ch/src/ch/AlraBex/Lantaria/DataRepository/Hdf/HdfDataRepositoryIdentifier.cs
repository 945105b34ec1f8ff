/*
 * Identifies an Hdf data repository by its start file path. It also derives a working folder, a
 * display name and an icon from that path. Only the working folder is a protobuf member. Equality
 * and hashing compare the start file path alone.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.Drawing;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Properties;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    [ProtoBuf.ProtoContract]
	public class HdfDataRepositoryIdentifier : 
        DataRepositoryIdentifierBase, 
        IHdDataRepositoryIdentifier, 
        IDataRepositoryIdentifier, 
        IEquatable<IDataRepositoryIdentifier>, 
        IEquatable<HdfDataRepositoryIdentifier>
	{
        [ProtoBuf.ProtoMember(1)]
		private readonly string m_workingFolder;

		public static readonly DataRepositoryType DataRepositoryType = new DataRepositoryType(new Guid("B5335E3B-9946-4EFA-A200-4BC919DCC29E"), "Lantaria Data Repository File (hdf) 1.7");
		public override DataRepositoryType Type => DataRepositoryType;

		public string WorkingFolder => m_workingFolder;

		public override string DataRepositoryName => Path.GetFileNameWithoutExtension(base.StartFilePath);

		public override string DataSourceName => DataRepositoryName;

		public override Image Icon => Properties.Resources.HdfIcon;

		/// <summary>
		/// Leaves the working folder null unless a deserializer fills protobuf member 1.
		/// </summary>
		public HdfDataRepositoryIdentifier()
		{
		}

		public HdfDataRepositoryIdentifier(string startFilePath)
			: base(startFilePath)
		{
			// Path.GetDirectoryName returns null for a root path or a null path, and both are
			// rejected here.
			string directoryName = Path.GetDirectoryName(startFilePath);
			if (directoryName == null)
			{
				throw new ArgumentException("Invalid path", "startFilePath");
			}
			// The working folder is a fixed name beside the start file. Example:
			// "D:\\data\\plant.xml" gives DataRepositoryName "plant" and a folder inside
			// "D:\\data".
			m_workingFolder = Path.Combine(directoryName, "{OPENED} ");
		}

		public bool Equals(HdfDataRepositoryIdentifier other)
		{
			if (other != null)
			{
				// Two identifiers with the same start path are equal even if their working folders
				// differ.
				return base.StartFilePath == other.StartFilePath;
			}
			return false;
		}

		public bool Equals(IDataRepositoryIdentifier other)
		{
			return Equals(other as HdfDataRepositoryIdentifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as HdfDataRepositoryIdentifier);
		}

		public override int GetHashCode()
		{
			// A null start path hashes to 0.
			return base.StartFilePath?.GetHashCode() ?? 0;
		}

		public string GetArchivePath()
		{
			return WorkingFolder;
		}
	}
}
