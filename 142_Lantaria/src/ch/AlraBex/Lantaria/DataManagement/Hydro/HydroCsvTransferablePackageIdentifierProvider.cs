/*
 * Holds six static, read-only package identifiers, one per kind of hydro data exchanged as CSV.
 * Each pairs a fixed GUID with a string taken from the Hydro project's resources. Callers read the
 * fields directly, and nothing here changes after initialization.
 */
using System;

namespace ch.AlraBex.Lantaria.DataManagement.Hydro
{
    /// <summary>
    /// The class is static, so it cannot be instantiated. Its field initializers all run no later
    /// than the first read of any field, and the resource strings are fetched at that point.
    /// </summary>
    public static class HydroCsvTransferablePackageIdentifierProvider
    {
        /// <summary>
        /// Each GUID literal differs from the other five, so each field stands for exactly one data
        /// kind. The second argument is the resource string named after that kind.
        /// </summary>
        public static readonly CsvTransferablePackageIdentifier HydroLayerRotorCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new System.Guid("C4E241A6-1930-450D-9647-18B2AE866724"), global::ch.AlraBex.Lantaria.DataManagement.Hydro.Properties.Resources.DataType_HydroLayerRotorData);
        public static readonly CsvTransferablePackageIdentifier HydroPoleCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new System.Guid("0BBE890B-8604-4EE9-9280-3E52055A4435"), global::ch.AlraBex.Lantaria.DataManagement.Hydro.Properties.Resources.DataType_HydroPoleData);
        public static readonly CsvTransferablePackageIdentifier HydroRotorCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new System.Guid("A26629F3-6F06-4D9E-ACD9-EB2AFCBF816A"), global::ch.AlraBex.Lantaria.DataManagement.Hydro.Properties.Resources.DataType_HydroRotorData);
		public static readonly CsvTransferablePackageIdentifier HydroScalarCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new System.Guid("BC79736A-B2DC-4EDE-BF52-E9DEBB6C1726"), global::ch.AlraBex.Lantaria.DataManagement.Hydro.Properties.Resources.DataType_HydroScalarData);
		public static readonly CsvTransferablePackageIdentifier HydroStatorShapeWaveformCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new System.Guid("A23B852F-4CB3-4839-A3DF-68F15CD04E2F"), global::ch.AlraBex.Lantaria.DataManagement.Hydro.Properties.Resources.DataType_HydroStatorShapeWaveformData);
		public static readonly CsvTransferablePackageIdentifier HydroVectorCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new System.Guid("7C039870-B4D5-44FE-B453-120782163EF0"), global::ch.AlraBex.Lantaria.DataManagement.Hydro.Properties.Resources.DataType_HydroVectorData);
    }
}
