using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Common
{
    /// <summary>
    /// A class defining a generic verion header for the HD files
    /// </summary>
    public abstract class HdHeader
    {
        /// <summary>
        /// Gets the identifier of the version
        /// </summary>
        public Guid FileTypeIdentifier { get; private set; }

        /// <summary>
        /// Gets the version of the file
        /// </summary>
        public Version FileVersion { get; private set; }

        /// <summary>
        /// Gets the revision of the version
        /// </summary>
        public int? Revision { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileTypeIdentifier">An identifier</param>
        /// <param name="fileVersion">A <see cref="Version"/></param>
        /// <param name="revision">A number for the revision</param>
        protected HdHeader(Guid fileTypeIdentifier, Version fileVersion, int? revision = null)
        {
            // The setters are private, so these three values are fixed for the life of the header.
            FileTypeIdentifier = fileTypeIdentifier;
            FileVersion = fileVersion;
            // A null revision means no revision was given; callers must not treat it as zero.
            Revision = revision;
        }
    }
}
