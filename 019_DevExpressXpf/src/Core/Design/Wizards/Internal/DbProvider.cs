/*
 * Provides an ADO.NET provider factory whose connections never reach a database. The factory hands
 * out MetadataDbConnection instances, which report constant database, data source and version
 * names and an Open state, ignore Open, Close and ChangeDatabase, and return null for commands and
 * transactions.
 */
using System.Data.Common;
using System.ComponentModel;
using System.Data;

namespace DevExpress.Xpf.Core.Design.Wizards.Internal
{
    public class MetadataDbProviderFactory : DbProviderFactory
    {
        public override DbConnection CreateConnection()
        {
            return new MetadataDbConnection();
        }
    }

    [DesignerCategory("")]
    public class MetadataDbConnection : DbConnection
    {
        public MetadataDbConnection()
        {
            // Starting with an empty string means the getter returns "" rather than null before
            // anything assigns a connection string.
            ConnectionString = "";
        }

        public override string ConnectionString { get; set; }

        public override string Database { get { return "ScaffoldingDb"; } }
        public override string DataSource { get { return "ScaffoldingDataSource"; } }
        public override string ServerVersion { get { return "ScaffoldingVersion"; } }
        /// <summary>
        /// State is Open even though Open was never called, so callers that check the state before
        /// use go ahead without opening.
        /// </summary>
        public override ConnectionState State { get { return ConnectionState.Open; } }

        public override void ChangeDatabase(string databaseName) { }
        public override void Close() { }
        public override void Open() { }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return null; }
        protected override DbCommand CreateDbCommand() { return null; }
    }
}
