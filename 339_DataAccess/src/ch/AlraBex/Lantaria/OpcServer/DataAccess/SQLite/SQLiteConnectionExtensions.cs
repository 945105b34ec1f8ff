using System.Data.SQLite;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess.SQLite
{
	internal static class SQLiteConnectionExtensions
	{
		public static ValueTask DisposeAsync(this SQLiteConnection connection)
		{
			connection.Dispose();
			return default(ValueTask);
		}
	}
}
