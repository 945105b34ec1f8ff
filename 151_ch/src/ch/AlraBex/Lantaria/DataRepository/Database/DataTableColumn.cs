using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class DataTableColumn
	{
		public string Name { get; }

		public Type DataType { get; }

		public SADbType DbType { get; }

		public DataTableColumn(string name, Type dataType)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException(nameof(name));
			}
			if (dataType == null)
			{
				throw new ArgumentNullException(nameof(dataType));
			}
			Name = name;
			DataType = dataType;
			DbType = GetDbType(dataType);
		}

		private static SADbType GetDbType(Type dataType)
		{
			if (dataType == typeof(DateTime))
			{
				return SADbType.TimeStamp;
			}
			if (dataType == typeof(int) || dataType == typeof(uint))
			{
				return SADbType.Integer;
			}
			if (dataType == typeof(float) || dataType == typeof(double))
			{
				return SADbType.Float;
			}
			if (dataType == typeof(byte))
			{
				return SADbType.TinyInt;
			}
			if (dataType == typeof(bool))
			{
				return SADbType.Bit;
			}
			if (dataType == typeof(Guid))
			{
				return SADbType.UniqueIdentifier;
			}
			if (dataType == typeof(byte[]))
			{
				return SADbType.LongBinary;
			}
			if (dataType == typeof(string))
			{
				return SADbType.LongVarchar;
			}
			throw new NotSupportedException(dataType.FullName);
		}
	}
}
