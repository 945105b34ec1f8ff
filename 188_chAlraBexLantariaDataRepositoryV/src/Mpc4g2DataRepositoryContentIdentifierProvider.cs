/*
 * Defines ten shared, read-only content identifiers for Mpc4g2 data kinds. Each one pairs a fixed
 * Guid with a text member from the Mpc4g2 localization class and a boolean flag. The fields are
 * built once, when the class is first used, and every caller then reuses the same instances; being
 * readonly, they cannot be replaced at run time. Four of them (waveform, spectrum, orbit and full
 * spectrum) pass true as the flag, and the other six pass false.
 */
using System;
using static ch.AlraBex.Lantaria.Localization.DataRepositories.Mpc4g2;

namespace ch.AlraBex.Lantaria.DataRepository.Vm600
{
    /// <summary>
    /// The class is static, so the set exists once per application domain and is reached without
    /// creating an instance.
    /// </summary>
    public static class Mpc4g2DataRepositoryContentIdentifierProvider
    {
        /// <summary>
        /// Arguments are, in order, the Guid, the localized text and the flag. Every Guid in this
        /// class is distinct, so no two fields carry the same Guid value.
        /// </summary>
        public static readonly DataRepositoryContentIdentifier Mpc4g2ScalarDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("0325bf72-b60e-4107-92b3-8b5b93b5a2e2"), DataRepositoryContent_Mpc4g2ScalarData, false);
        public static readonly DataRepositoryContentIdentifier Mpc4g2VectorDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("4dfb37d6-bde1-41fc-9f31-5472188507bf"), DataRepositoryContent_Mpc4g2VectorData, false);
        public static readonly DataRepositoryContentIdentifier Mpc4g2FrequencyLineDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("5b1dedd0-56fc-4581-936c-094ad70ad469"), DataRepositoryContent_Mpc4g2FrequencyLineData, false);
        public static readonly DataRepositoryContentIdentifier Mpc4g2PhasorDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("3c3f2ff2-7cd9-4b6c-9c31-8cc791923020"), DataRepositoryContent_Mpc4g2PhasorData, false);
        /// <summary>
        /// Waveform is the first field in this class whose flag is set to true.
        /// </summary>
        public static readonly DataRepositoryContentIdentifier Mpc4g2WaveformDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("05060642-a29a-4713-97af-061921cc7df3"), DataRepositoryContent_Mpc4g2WaveformData, true);
        public static readonly DataRepositoryContentIdentifier Mpc4g2SpectrumDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("2b1e9176-b30f-4794-b8ff-541cf48fe220"), DataRepositoryContent_Mpc4g2SpectrumData, true);
        public static readonly DataRepositoryContentIdentifier Mpc4g2CartesianPairDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("8918976b-f391-4f7b-9023-19cbdb505f62"), DataRepositoryContent_Mpc4g2CartesianPair, false);
        /// <summary>
        /// Filtered orbit passes false while the plain orbit field below passes true, so the two
        /// differ in the flag as well as in Guid and text.
        /// </summary>
        public static readonly DataRepositoryContentIdentifier Mpc4g2FilteredOrbitDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("af60d03a-8ee8-4541-88bf-0cff13b00a5b"), DataRepositoryContent_Mpc4g2FilteredOrbit, false);
        public static readonly DataRepositoryContentIdentifier Mpc4g2OrbitDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("d04fce07-52a8-4fb2-a5ae-f655bac2ef8b"), DataRepositoryContent_Mpc4g2Orbit, true);
        /// <summary>
        /// The Guid is a literal, so editing it produces a different identifier rather than
        /// renaming this one.
        /// </summary>
        public static readonly DataRepositoryContentIdentifier Mpc4g2FullSpectrumDataRepositoryContentIdentifier = 
            new DataRepositoryContentIdentifier(new Guid("5eeef08c-e89c-487d-a891-939ec36642d5"), DataRepositoryContent_Mpc4g2FullSpectrum, true);
    }
}
