using System.Data;
using iAnywhere.Data.SQLAnywhere;
using ML.Ipac.Serial.Services;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public static class DatabaseAccessUtilities
	{
		public static int ExecuteNonQueryCommand(IDbCommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException(nameof(command));
			}
			return command.ExecuteNonQuery();
		}

		public static object ExecuteScalarCommand(IDbCommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException(nameof(command));
			}
			object result = command.ExecuteScalar();
			return (result == DBNull.Value) ? null : result;
		}

		public static IDataReader ExecuteReader(IDbCommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException(nameof(command));
			}
			return command.ExecuteReader();
		}

		public static byte[] GetBytes(IDataRecord reader, int index, int size)
		{
			byte[] data = new byte[size];
			long offset = 0;
			while (offset < size)
			{
				long read = reader.GetBytes(index, offset, data, (int)offset, size - (int)offset);
				if (read <= 0)
				{
					break;
				}
				offset += read;
			}
			if (offset < size)
			{
				Array.Resize(ref data, (int)offset);
			}
			return data;
		}

		public static LantariaDataAccessLayerException WrapException(SAException exception, string message = null)
		{
			if (exception == null)
			{
				throw new ArgumentNullException(nameof(exception));
			}
			return new LantariaDataAccessLayerException(GetErrorCode(exception), message ?? exception.Message, exception);
		}

		private static LantariaDataAccessLayerErrorCode GetErrorCode(SAException exception)
		{
			switch (exception.NativeError)
			{
			case SqlAnywhereErrorCodes.SQLE_PRIMARY_KEY_NOT_UNIQUE:
			case SqlAnywhereErrorCodes.SQLE_INDEX_NOT_UNIQUE:
				return LantariaDataAccessLayerErrorCode.AlreadyExisting;
			case SqlAnywhereErrorCodes.SQLE_TOO_MANY_CONNECTIONS:
				return LantariaDataAccessLayerErrorCode.TooManyConnections;
			case SqlAnywhereErrorCodes.SQLE_INVALID_USERID_OR_PASSWORD:
				return LantariaDataAccessLayerErrorCode.InvalidUserIdOrPassword;
			case SqlAnywhereErrorCodes.SQLE_SPECIFIED_DB_NOT_FOUND:
				return LantariaDataAccessLayerErrorCode.DbNotFound;
			default:
				return LantariaDataAccessLayerErrorCode.Unknown;
			}
		}
	}
}
