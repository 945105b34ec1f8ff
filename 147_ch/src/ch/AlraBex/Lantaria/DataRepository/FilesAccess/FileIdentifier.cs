/*
 * Wraps a Guid as a file identifier and offers predefined identifiers, each parsed once from a
 * fixed Guid string.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.FilesAccess
{
    public class FileIdentifier
    {
        /// <summary>
        /// Get-only, so an instance keeps the Guid it was built with.
        /// </summary>
        public Guid Id { get; }


        public FileIdentifier(Guid id)
        {
            this.Id = id;
        }

        /// <summary>
        /// Equality is not overridden here, so == compares references, not Guids; compare Id to
        /// match a separately built identifier.
        /// </summary>
        public static readonly FileIdentifier ACCESSRIGHTS_FILE = new(Guid.Parse("ab3444d5-5791-4c4a-98b1-2eb55f8ad066"));
        public static readonly FileIdentifier DIRECTDATA_FILE = new(Guid.Parse("91a46db1-31b9-4e22-b4f1-6fd4586c5b4a"));

        public static readonly FileIdentifier SERVERCONFIGURATION_FILE = new(Guid.Parse("34bc0a59-a56f-459d-b0d1-86d92abaa967"));
        public static readonly FileIdentifier RUNNINGSERVERCONFIGURATION_FILE = new(Guid.Parse("05543454-9c15-4c95-8064-61cff5bfb9d4"));
        public static readonly FileIdentifier EDITABLE_SERVERCONFIGURATION_FILE = new(Guid.Parse("93953334-0d5c-4806-8256-a11982cfe3b3"));
        public static readonly FileIdentifier DURATIONCOUNTER_FILE = new(Guid.Parse("6a3b4de9-d259-459f-9376-8b3d27f7909d"));



    }
}
