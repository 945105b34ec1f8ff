using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ProtoBuf;
using System.IO;

namespace Lantaria.DataManagement.Database.Copy.Options
{
    [ProtoContract]
    public class DatabaseDataRepositorySourceOptions : DataRepositorySourceOptions
    {
        [ProtoMember(1)]
        private IDataRepositoryIdentifier _sourceDataRepositoryIdentifier;

        public override DataRepositoryType SourceType => DatabaseDataRepositoryIdentifier.DataRepositoryType;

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
            set
            {
                _sourceDataRepositoryIdentifier = value;
                var databaseIdentifier = _sourceDataRepositoryIdentifier as DatabaseDataRepositoryIdentifier;
                _sourceFileName = databaseIdentifier != null ? databaseIdentifier.Name : string.Empty;
                _sourceLocation = databaseIdentifier != null && !string.IsNullOrEmpty(databaseIdentifier.DatabaseFile) ? Path.GetDirectoryName(databaseIdentifier.DatabaseFile) : string.Empty;
            }
        }
    }
}
