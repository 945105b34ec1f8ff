/*
 * Source options for a copy that reads from an HDF data repository. Setting the source identifier
 * also fills in the source file name and location, taken from the identifier's start file path.
 * All three values sit in protobuf-serialized fields, so a deserialized object gets them directly,
 * without going through the setter.
 */
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ProtoBuf;
using System.IO;

namespace Lantaria.DataManagement.Hdf.Copy.Options
{
    [ProtoContract]
    public class HdfDataRepositorySourceOptions : DataRepositorySourceOptions
    {
        [ProtoMember(1)]
        private IDataRepositoryIdentifier _sourceDataRepositoryIdentifier;

        public override DataRepositoryType SourceType => HdfDataRepositoryIdentifier.DataRepositoryType;

        [ProtoMember(2)]
        private string _sourceFileName;
        public override string SourceFileName => _sourceFileName;

        [ProtoMember(3)]
        private string _sourceLocation;
        public override string SourceLocation => _sourceLocation;

        public override IDataRepositoryIdentifier SourceDataRepositoryIdentifier
        {
            get
            {
                return _sourceDataRepositoryIdentifier;
            }
            // The setter keeps the name and location in step with the identifier. A start path
            // "C:\data\run1.hdf" yields "run1.hdf" and "C:\data". A null identifier sets both to
            // empty strings.
            set
            {
                _sourceDataRepositoryIdentifier = value;
                _sourceFileName = _sourceDataRepositoryIdentifier != null ? Path.GetFileName(_sourceDataRepositoryIdentifier.StartFilePath) : string.Empty;
                _sourceLocation = _sourceDataRepositoryIdentifier != null ? Path.GetDirectoryName(_sourceDataRepositoryIdentifier.StartFilePath) : string.Empty;
            }
        }
    }
}
