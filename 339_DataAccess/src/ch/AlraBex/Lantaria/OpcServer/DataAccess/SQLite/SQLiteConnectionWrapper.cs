/*
 * Wraps one SQLite connection to a database file so it can be disposed with using, either
 * synchronously or asynchronously, and clears that connection's pool when it is disposed.
 */
using System.Data.SQLite;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess.SQLite
{
    public class SQLiteConnectionWrapper : IDisposable, IAsyncDisposable
    {
        public SQLiteConnection SQLiteConnection { get; private set; }

        public SQLiteConnectionWrapper(FileInfo databaseFile)
        {
            SQLiteConnection = new SQLiteConnection($@"Data Source={databaseFile};Version=3;");
        }

        public void Dispose()
        {
            SQLiteConnection?.Dispose();
            if (SQLiteConnection != null)
            {
                // Clearing the pool after disposal releases pooled handles to the file instead of
                // leaving them for later reuse.
                SQLiteConnection.ClearPool(SQLiteConnection);
            }
            // Setting the property to null makes a second Dispose or DisposeAsync call do nothing.
            SQLiteConnection = null;
        }

        public async ValueTask DisposeAsync()
        {
            if (SQLiteConnection != null)
            {
                await SQLiteConnection.DisposeAsync();
                SQLiteConnection.ClearPool(SQLiteConnection);
            }

            SQLiteConnection = null;
        }
    }
}
