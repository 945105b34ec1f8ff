// Stands in for the provider's SATransaction, a local transaction on an SAConnection.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.SQLAnywhere
{
	public sealed class SATransaction : DbTransaction
	{
		private SAConnection _connection;

		private SqliteTransaction _transaction;

		private readonly IsolationLevel _isolationLevel;

		public new SAConnection Connection
		{
			get { return _connection; }
		}

		public override IsolationLevel IsolationLevel
		{
			get { return _isolationLevel; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
		}

		internal SqliteTransaction InnerTransaction
		{
			get { return _transaction; }
		}

		internal bool IsActive
		{
			get { return _transaction != null; }
		}

		internal SATransaction(SAConnection connection, SqliteTransaction transaction, IsolationLevel isolationLevel)
		{
			_connection = connection;
			_transaction = transaction;
			_isolationLevel = isolationLevel;
		}

		public override void Commit()
		{
			Complete(true);
		}

		public override void Rollback()
		{
			Complete(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _transaction != null)
			{
				Complete(false);
			}
			base.Dispose(disposing);
		}

		private void Complete(bool commit)
		{
			if (_transaction == null)
			{
				throw new InvalidOperationException("The transaction has already been committed or rolled back.");
			}
			SqliteTransaction transaction = _transaction;
			SAConnection connection = _connection;
			_transaction = null;
			_connection = null;
			connection.EndTransaction(this);
			try
			{
				if (commit)
				{
					transaction.Commit();
				}
				else
				{
					transaction.Rollback();
				}
			}
			catch (SqliteException e)
			{
				throw SAException.FromSqlite(e, connection);
			}
			finally
			{
				transaction.Dispose();
			}
		}
	}
}
