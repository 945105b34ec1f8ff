/*
 * Defines ten shared, read-only content identifiers for Xmx data kinds, built the same way as the
 * Mpc4g2 set: a fixed Guid, a text member from the Xmx localization class and a boolean flag. The
 * flag is true for spectrum, waveform, orbit and full spectrum, and false for the other six. These
 * are the same four kinds that are flagged in the Mpc4g2 set. Every Guid differs from those in the
 * Mpc4g2 class, so an Xmx identifier and its Mpc4g2 counterpart never share a Guid.
 */
using System;
using static ch.AlraBex.Lantaria.Localization.DataRepositories.Xmx;

namespace ch.AlraBex.Lantaria.DataRepository.Vm600
{
    /// <summary>
    /// Fields are listed in ascending Guid order. Each initializer stands alone, so reordering them
    /// changes no value.
    /// </summary>
    public static class XmxDataRepositoryContentIdentifierProvider
    {
        public static readonly DataRepositoryContentIdentifier XmxScalarDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("0ec82fa9-2e62-40f7-8de3-9f973fab9b80"), DataRepositoryContent_XmxScalarData, false);
        public static readonly DataRepositoryContentIdentifier XmxVectorDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("156cd843-1d1d-4646-8fea-280ba49517fc"), DataRepositoryContent_XmxVectorData, false);
        public static readonly DataRepositoryContentIdentifier XmxPhasorDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("1ec8c394-94f9-49c4-9bcd-9e1a3b3eb450"), DataRepositoryContent_XmxPhasorData, false);
        /// <summary>
        /// Spectrum is the first field here with the flag set to true, whereas in the Mpc4g2 set
        /// waveform comes first.
        /// </summary>
        public static readonly DataRepositoryContentIdentifier XmxSpectrumDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("23508f25-9182-4e6d-9354-5df60bc4317d"), DataRepositoryContent_XmxSpectrumData, true);
        public static readonly DataRepositoryContentIdentifier XmxWaveformDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("2f287fd8-27cb-41aa-9f28-694b14c4c993"), DataRepositoryContent_XmxWaveformData, true);
        /// <summary>
        /// As in the Mpc4g2 set, orbit passes true while filtered orbit below passes false.
        /// </summary>
        public static readonly DataRepositoryContentIdentifier XmxOrbitDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("46f803e4-3a54-4fc1-955f-16ead56c8d72"), DataRepositoryContent_XmxOrbitData, true);
        public static readonly DataRepositoryContentIdentifier XmxCartesianPairDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("62ffd359-544d-4068-88d9-13da3de749b4"), DataRepositoryContent_XmxCartesianPairData, false);
        public static readonly DataRepositoryContentIdentifier XmxFilteredOrbitDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("6f1c5510-b06e-43a5-ad3d-84b89c7cb72a"), DataRepositoryContent_XmxFilteredOrbitData, false);
        public static readonly DataRepositoryContentIdentifier XmxFullSpectrumDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("7703924c-b0d2-4e93-a3e0-2f9c099de9e8"), DataRepositoryContent_XmxFullSpectrumData, true);
        /// <summary>
        /// The last field is frequency line, which passes false, like its Mpc4g2 counterpart.
        /// </summary>
        public static readonly DataRepositoryContentIdentifier XmxFrequencyLineDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("78b4ba95-2f15-4c95-af7e-50cd82930f71"), DataRepositoryContent_XmxFrequencyLineData, false);
    }
}
