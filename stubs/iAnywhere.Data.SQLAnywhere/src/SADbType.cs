// Stands in for the provider's SADbType enumeration of SQL Anywhere column types.
namespace iAnywhere.Data.SQLAnywhere
{
	public enum SADbType
	{
		Bit = 2,
		DateTime = 6,
		LongBinary = 7,
		Float = 9,
		Integer = 11,
		LongVarchar = 14,
		TimeStamp = 27,
		TinyInt = 28,
		UniqueIdentifier = 31,
		VarChar = 35
	}
}
