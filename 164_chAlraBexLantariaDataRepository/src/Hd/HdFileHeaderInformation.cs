/*
 * Defines header descriptions for Hd files, which are equal when their header type identifiers
 * match, and exposes one shared instance of each concrete header kind.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd {
    public abstract class HdFileHeaderInformation : IFileHeaderInformation, IEquatable<IFileHeaderInformation> {
        public abstract Guid HeaderTypeIdentifier { get; }
    
        public abstract Int32 HeaderSize { get; }

        /// <summary>
        /// HeaderSize plays no part in equality; a null other, or one with a different identifier,
        /// gives false.
        /// </summary>
        public bool Equals(IFileHeaderInformation other) => other?.HeaderTypeIdentifier.Equals(this.HeaderTypeIdentifier) ?? false;

        /// <summary>
        /// Any object that is not an IFileHeaderInformation becomes null here and so compares
        /// unequal.
        /// </summary>
        public override bool Equals(Object obj) => this.Equals(obj as IFileHeaderInformation);

        /// <summary>
        /// Hashing the same identifier that Equals compares keeps equal headers in the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode() => this.HeaderTypeIdentifier.GetHashCode();
    }

    public static class HdFileHeaderInformationProvider {
        public static readonly IFileHeaderInformation DataFileHeaderInformationStandard       = new HdDataFileHeaderInformationStandard();
        public static readonly IFileHeaderInformation DataFileHeaderInformationWithDataFormat = new HdDataFileHeaderInformationWithDataFormat();
        public static readonly IFileHeaderInformation AnalysisParameterFileHeaderInformation  = new HdAnalysisParametersFileHeaderInformation();
        public static readonly IFileHeaderInformation EventsFileHeaderInformation             = new HdEventsFileHeaderInformation();
        public static readonly IFileHeaderInformation StatesFileHeaderInformation             = new HdStatesFileHeaderInformation();
        public static readonly IFileHeaderInformation WaveformDataFileHeaderInformation       = new HdWaveformDataFileHeaderInformation();
    }
}
