using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Threading.Tasks;
using RalroRen;
using RalroRen.Configuration;

namespace Lantaria.DataRepository.Hd.Torleto
{
	public class LantariaDmRepository<TResult, TParameter> : ILantariaDmRepository<TResult, TParameter> where TResult : new()
	{
		private const string ConnectionStringName = "database.lantaria.dm";

		public async Task<List<TResult>> ExecuteSprocAsync<TArgument>(string procedureName, TArgument argument) where TArgument : TParameter
		{
			var settings = NamedConfigurationUnity.Create(ConnectionStringName);
			var factory = DbProviderFactories.GetFactory(settings.ProviderName);
			try
			{
				using DbConnection connection = factory.CreateConnection();
				connection.ConnectionString = settings.ConnectionString;
				await connection.OpenAsync().ConfigureAwait(false);
				using DbCommand command = connection.CreateCommand();
				command.CommandText = procedureName;
				command.CommandType = CommandType.StoredProcedure;
				foreach (PropertyInfo property in argument.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
				{
					DbParameter parameter = command.CreateParameter();
					parameter.ParameterName = property.Name;
					parameter.Value = property.GetValue(argument) ?? DBNull.Value;
					command.Parameters.Add(parameter);
				}
				var result = new List<TResult>();
				using DbDataReader reader = await command.ExecuteReaderAsync().ConfigureAwait(false);
				while (await reader.ReadAsync().ConfigureAwait(false))
				{
					var row = new TResult();
					for (int i = 0; i < reader.FieldCount; i++)
					{
						PropertyInfo property = typeof(TResult).GetProperty(reader.GetName(i), BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
						if (property != null && property.CanWrite && !reader.IsDBNull(i))
						{
							object value = reader.GetValue(i);
							Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
							property.SetValue(row, type == typeof(Guid) && !(value is Guid) ? Guid.Parse(value.ToString()) : Convert.ChangeType(value, type));
						}
					}
					result.Add(row);
				}
				return result;
			}
			catch (DbException ex)
			{
				throw new ExceptionBox($"Procedure {procedureName} failed", ex);
			}
		}
	}
}
