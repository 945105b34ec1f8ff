using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public static partial class SADataReaderExtensions
	{
		public static T GetIfNotNull<T>(this SADataReader reader, int ordinal, Func<SADataReader, int, T> getter)
		{
			if (getter == null)
			{
				throw new ArgumentNullException(nameof(getter));
			}
			return reader.IsDBNull(ordinal) ? default(T) : getter(reader, ordinal);
		}
	}
}
