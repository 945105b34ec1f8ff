/*
 * Defines a fixed set of ten CSV package identifiers for Xmc data kinds, each pairing a hard-coded
 * Guid with a text from the project resources. The fields are created once, when the class is
 * first initialized, and are then shared by every caller, so all code that refers to one kind gets
 * the same instance.
 */
using System;
using ch.AlraBex.Lantaria.DataManagement.Xmc.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Xmc
{ 
	using Resources = ch.AlraBex.Lantaria.DataManagement.Xmc.Properties.Resources;

	/// <summary>
	/// The class is static and has no instance state, so the identifiers are reached only through
	/// these fields.
	/// </summary>
	public static class XmcCsvTransferablePackageIdentifierProvider
	{
		/// <summary>
		/// Each Guid literal below differs from all the others. The resource property is read once,
		/// at type initialization, so the text passed in is whatever the resource returned at that
		/// moment.
		/// </summary>
		public static readonly CsvTransferablePackageIdentifier XmcScalarCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("B8F82889-8A2F-4266-BD8B-1F1E47E77D50"), Resources.DataType_XmcScalarData);
		public static readonly CsvTransferablePackageIdentifier XmcVectorCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("C8E1A722-B5FB-4E23-8BE3-DAFB34D9F754"), Resources.DataType_XmcVectorData);
		public static readonly CsvTransferablePackageIdentifier XmcPhasorCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("8FA0E0C5-1353-4E97-9E13-DD9493ACB9F3"), Resources.DataType_XmcPhasorData);
		public static readonly CsvTransferablePackageIdentifier XmcSpectrumCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("0614704B-FF4A-44E3-9F4D-CA6D27414357"), Resources.DataType_XmcSpectrumData);
		public static readonly CsvTransferablePackageIdentifier XmcWaveformCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("10D7731B-2B56-4BCE-8E19-89D337FE3807"), Resources.DataType_XmcWaveformData);
		public static readonly CsvTransferablePackageIdentifier XmcOrbitCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("3984B59F-864C-47B0-8C4B-AC10F4212EC7"), Resources.DataType_XmcOrbitData);
		public static readonly CsvTransferablePackageIdentifier XmcCartesianPairCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("7202F8AE-9505-4DCE-80B9-6B65451E2508"), Resources.DataType_XmcCartesianPairData);
		public static readonly CsvTransferablePackageIdentifier XmcFilteredOrbitCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("42DD8398-4C8B-478C-9290-B7CBA83CB438"), Resources.DataType_XmcFilteredOrbitData);
		public static readonly CsvTransferablePackageIdentifier XmcFullSpectrumCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("D3074FE2-1AA9-4803-8548-D0A4395D4711"), Resources.DataType_XmcFullSpectrumData);
		/// <summary>
		/// Another kind added here would follow the same pattern, with its own distinct Guid
		/// literal and resource entry.
		/// </summary>
		public static readonly CsvTransferablePackageIdentifier XmcFrequencyLineCsvTransferablePackageIdentifier =
			 new CsvTransferablePackageIdentifier(new Guid("B78F75A8-C1EF-40D8-8B5F-F1A4B3E93F5B"), Resources.DataType_XmcFrequencyLineData);
		
	}
}
