/*
 * Holds seven shared package identifiers for DMS CSV transfer, one each for scalar, vector,
 * phasor, spectrum, waveform, orbit and frequency-line data. Each pairs a fixed GUID with a text
 * taken from the project resources. Callers read the static fields and need no setup.
 */
using System;

namespace ch.AlraBex.Lantaria.DataManagement.Dms
{
    public static class DmsCsvTransferablePackageIdentifierProvider
    {
        /// <summary>
        /// The GUID is a literal, so it is the same on every run; the second argument is a resource
        /// lookup. Both are evaluated once, when the class is first initialized, and each field
        /// then keeps that single instance.
        /// </summary>
        public static readonly CsvTransferablePackageIdentifier DmsScalarCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new Guid("B7921153-7348-42E6-9AC7-946D959D6DEE"), Properties.Resources.DataType_DmsScalarData);
        public static readonly CsvTransferablePackageIdentifier DmsVectorCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new Guid("A3025EDB-E548-474C-9EFF-14AEF6BF92A8"), Properties.Resources.DataType_DmsVectorData);
        public static readonly CsvTransferablePackageIdentifier DmsPhasorCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new Guid("4E4436E6-B05E-46C4-8DA6-18169BFFA47C"), Properties.Resources.DataType_DmsPhasorData);
        public static readonly CsvTransferablePackageIdentifier DmsSpectrumCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new Guid("7C47E60C-B55F-4786-95CB-3831EA3C1829"), Properties.Resources.DataType_DmsSpectrumData);
        public static readonly CsvTransferablePackageIdentifier DmsWaveformCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new Guid("1B70F71A-2423-4473-9924-EFC1D235E989"), Properties.Resources.DataType_DmsWaveformData);
        public static readonly CsvTransferablePackageIdentifier DmsOrbitCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new Guid("2048618F-2F7B-473B-A714-3D1C5C4ED202"), Properties.Resources.DataType_DmsOrbitData);
        /// <summary>
        /// Adding a data type means adding a field here with its own distinct GUID and a matching
        /// resource entry.
        /// </summary>
        public static readonly CsvTransferablePackageIdentifier DmsFrequencyLineCsvTransferablePackageIdentifier = new CsvTransferablePackageIdentifier(new Guid("97260849-3419-4513-BBF7-5D2E74E75194"), Properties.Resources.DataType_DmsFrequencyLineData);
    }
}
