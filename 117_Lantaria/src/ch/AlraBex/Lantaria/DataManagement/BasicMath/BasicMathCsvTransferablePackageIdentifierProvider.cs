using System;

namespace ch.AlraBex.Lantaria.DataManagement.BasicMath
{
	public static class BasicMathCsvTransferablePackageIdentifierProvider
	{
		public static readonly CsvTransferablePackageIdentifier BasicMathScalarDataCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new Guid("07CDE50B-5420-45B3-A46E-858083F04441"), global::ch.AlraBex.Lantaria.DataManagement.BasicMath.Properties.Resources.DataType_BasicMathScalarData);
	}
}
