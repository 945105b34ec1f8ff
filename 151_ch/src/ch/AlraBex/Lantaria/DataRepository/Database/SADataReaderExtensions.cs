using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public static partial class SADataReaderExtensions
	{
		public static int? TryGetInt32(this SADataReader reader, int ordinal)
		{
			return reader.IsDBNull(ordinal) ? null : new int?(Convert.ToInt32(reader.GetValue(ordinal)));
		}

		public static short? TryGetInt16(this SADataReader reader, int ordinal)
		{
			return reader.IsDBNull(ordinal) ? null : new short?(Convert.ToInt16(reader.GetValue(ordinal)));
		}

		public static byte? TryGetByte(this SADataReader reader, int ordinal)
		{
			return reader.IsDBNull(ordinal) ? null : new byte?(Convert.ToByte(reader.GetValue(ordinal)));
		}

		public static float? TryGetFloat(this SADataReader reader, int ordinal)
		{
			return reader.IsDBNull(ordinal) ? null : new float?(Convert.ToSingle(reader.GetValue(ordinal)));
		}

		public static bool? TryGetBoolean(this SADataReader reader, int ordinal)
		{
			return reader.IsDBNull(ordinal) ? null : new bool?(Convert.ToBoolean(reader.GetValue(ordinal)));
		}

		public static string TryGetString(this SADataReader reader, int ordinal)
		{
			return reader.IsDBNull(ordinal) ? null : reader.GetString(ordinal);
		}

		public static Guid? TryGetGuid(this SADataReader reader, int ordinal)
		{
			return reader.IsDBNull(ordinal) ? null : new Guid?(reader.GetGuid(ordinal));
		}

		public static TimeSpan? TryGetTimeSpan(this SADataReader reader, int ordinal)
		{
			if (reader.IsDBNull(ordinal))
			{
				return null;
			}
			object value = reader.GetValue(ordinal);
			if (value is TimeSpan timeSpan)
			{
				return timeSpan;
			}
			if (value is string text)
			{
				return TimeSpan.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
			}
			return TimeSpan.FromTicks(Convert.ToInt64(value));
		}
	}
}
