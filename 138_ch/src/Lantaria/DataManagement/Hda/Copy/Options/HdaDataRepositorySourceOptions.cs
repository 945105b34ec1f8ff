/*
 * Holds the source side of a copy from an HDA repository. Setting the identifier stores it and, at
 * the same moment, splits its start file path into a file name and a directory. All three values
 * are protobuf members, so a deserialized object gets them back directly without going through the
 * setter.
 */
using System.IO;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace Lantaria.DataManagement.Hda.Copy.Options
{
    /// <summary>
    /// Parameters attached to the DataRepository 
    /// </summary>
    [global::ProtoBuf.ProtoContract]
    public class HdaDataRepositorySourceOptions : DataRepositorySourceOptions
    {
        [global::ProtoBuf.ProtoMember(1)]
        private HdaDataRepositoryIdentifier _sourceDataRepositoryIdentifier;

        [global::ProtoBuf.ProtoMember(2)]
        private string _sourceFileName;

        [global::ProtoBuf.ProtoMember(3)]
        private string _sourceLocation;

        /// <inheritdoc/>
        public override DataRepositoryType SourceType
        {
            get { return HdaDataRepositoryIdentifier.DataRepositoryType; }
        }

        /// <inheritdoc/>
        public override string SourceFileName
        {
            get { return _sourceFileName; }
        }

        /// <inheritdoc/>
        public override string SourceLocation
        {
            get { return _sourceLocation; }
        }

        /// <inheritdoc/>
        public override IDataRepositoryIdentifier SourceDataRepositoryIdentifier
        {
            get { return _sourceDataRepositoryIdentifier; }
            set
            {
                // The `as` cast keeps only HDA identifiers. Any other identifier type, or null,
                // leaves the field null, and the name and location become empty strings.
                _sourceDataRepositoryIdentifier = value as HdaDataRepositoryIdentifier;
                // For example, a start path "C:\data\run.hda" gives the file name "run.hda" and
                // the location "C:\data".
                _sourceFileName = _sourceDataRepositoryIdentifier != null ? Path.GetFileName(_sourceDataRepositoryIdentifier.StartFilePath) : string.Empty;
                _sourceLocation = _sourceDataRepositoryIdentifier != null ? Path.GetDirectoryName(_sourceDataRepositoryIdentifier.StartFilePath) : string.Empty;
            }
        }
    }
}
