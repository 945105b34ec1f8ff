// Stands in for the provider's SAParameter, a typed value bound to one host variable of a statement.
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace iAnywhere.Data.SQLAnywhere
{
	public sealed class SAParameter : DbParameter
	{
		internal const string DateTimeStorageFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

		private string _parameterName = string.Empty;

		private SADbType _saDbType = SADbType.VarChar;

		private bool _typeSet;

		private object _value;

		private int _size;

		private ParameterDirection _direction = ParameterDirection.Input;

		private bool _isNullable = true;

		private string _sourceColumn = string.Empty;

		private DataRowVersion _sourceVersion = DataRowVersion.Current;

		private bool _sourceColumnNullMapping;

		public override string ParameterName
		{
			get { return _parameterName; }
			set { _parameterName = value ?? string.Empty; }
		}

		public SADbType SADbType
		{
			get { return _saDbType; }
			set
			{
				_saDbType = value;
				_typeSet = true;
			}
		}

		public override DbType DbType
		{
			get
			{
				switch (_saDbType)
				{
				case SADbType.Bit:
					return DbType.Boolean;
				case SADbType.DateTime:
				case SADbType.TimeStamp:
					return DbType.DateTime;
				case SADbType.Float:
					return DbType.Double;
				case SADbType.Integer:
					return DbType.Int32;
				case SADbType.TinyInt:
					return DbType.Byte;
				case SADbType.UniqueIdentifier:
					return DbType.Guid;
				case SADbType.LongBinary:
					return DbType.Binary;
				default:
					return DbType.String;
				}
			}
			set
			{
				switch (value)
				{
				case DbType.Boolean:
					SADbType = SADbType.Bit;
					break;
				case DbType.Date:
				case DbType.DateTime:
				case DbType.DateTime2:
					SADbType = SADbType.TimeStamp;
					break;
				case DbType.Double:
				case DbType.Single:
				case DbType.Decimal:
					SADbType = SADbType.Float;
					break;
				case DbType.Int16:
				case DbType.Int32:
				case DbType.Int64:
					SADbType = SADbType.Integer;
					break;
				case DbType.Byte:
					SADbType = SADbType.TinyInt;
					break;
				case DbType.Guid:
					SADbType = SADbType.UniqueIdentifier;
					break;
				case DbType.Binary:
					SADbType = SADbType.LongBinary;
					break;
				default:
					SADbType = SADbType.VarChar;
					break;
				}
			}
		}

		public override object Value
		{
			get { return _value; }
			set
			{
				_value = value;
				if (!_typeSet && value != null && !(value is DBNull))
				{
					_saDbType = InferType(value);
				}
			}
		}

		public override int Size
		{
			get { return _size; }
			set { _size = value; }
		}

		public override ParameterDirection Direction
		{
			get { return _direction; }
			set { _direction = value; }
		}

		public override bool IsNullable
		{
			get { return _isNullable; }
			set { _isNullable = value; }
		}

		public override string SourceColumn
		{
			get { return _sourceColumn; }
			set { _sourceColumn = value ?? string.Empty; }
		}

		public override bool SourceColumnNullMapping
		{
			get { return _sourceColumnNullMapping; }
			set { _sourceColumnNullMapping = value; }
		}

		public override DataRowVersion SourceVersion
		{
			get { return _sourceVersion; }
			set { _sourceVersion = value; }
		}

		public SAParameter()
		{
		}

		public SAParameter(string parameterName, SADbType dbType)
		{
			ParameterName = parameterName;
			SADbType = dbType;
		}

		public SAParameter(string parameterName, SADbType dbType, int size)
			: this(parameterName, dbType)
		{
			_size = size;
		}

		public SAParameter(string parameterName, object value)
		{
			ParameterName = parameterName;
			Value = value;
		}

		public override void ResetDbType()
		{
			_typeSet = false;
			_saDbType = (_value == null || _value is DBNull) ? SADbType.VarChar : InferType(_value);
		}

		internal object GetStorageValue()
		{
			object value = _value;
			if (value == null || value is DBNull)
			{
				return DBNull.Value;
			}
			switch (_saDbType)
			{
			case SADbType.Bit:
				return Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? 1L : 0L;
			case SADbType.Integer:
			case SADbType.TinyInt:
				if (value is bool)
				{
					return (bool)value ? 1L : 0L;
				}
				return Convert.ToInt64(value, CultureInfo.InvariantCulture);
			case SADbType.Float:
				return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			case SADbType.DateTime:
			case SADbType.TimeStamp:
				return FormatDateTime(value);
			case SADbType.UniqueIdentifier:
				return FormatGuid(value);
			default:
				if (value is DateTime)
				{
					return FormatDateTime(value);
				}
				if (value is byte[])
				{
					return value;
				}
				string text = Convert.ToString(value, CultureInfo.InvariantCulture);
				if (_size > 0 && text.Length > _size)
				{
					text = text.Substring(0, _size);
				}
				return text;
			}
		}

		private static string FormatDateTime(object value)
		{
			DateTime dateTime;
			if (value is DateTime)
			{
				dateTime = (DateTime)value;
			}
			else if (value is DateTimeOffset)
			{
				dateTime = ((DateTimeOffset)value).DateTime;
			}
			else
			{
				dateTime = DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			}
			return dateTime.ToString(DateTimeStorageFormat, CultureInfo.InvariantCulture);
		}

		private static string FormatGuid(object value)
		{
			Guid guid;
			if (value is Guid)
			{
				guid = (Guid)value;
			}
			else if (value is byte[])
			{
				guid = new Guid((byte[])value);
			}
			else
			{
				guid = new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			return guid.ToString("D");
		}

		private static SADbType InferType(object value)
		{
			if (value is bool)
			{
				return SADbType.Bit;
			}
			if (value is byte)
			{
				return SADbType.TinyInt;
			}
			if (value is sbyte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong || value is Enum)
			{
				return SADbType.Integer;
			}
			if (value is float || value is double || value is decimal)
			{
				return SADbType.Float;
			}
			if (value is DateTime || value is DateTimeOffset)
			{
				return SADbType.TimeStamp;
			}
			if (value is Guid)
			{
				return SADbType.UniqueIdentifier;
			}
			return SADbType.VarChar;
		}
	}
}
