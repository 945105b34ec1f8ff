/*
 * Describes how a copy job writes its output as an HDA data repository, as a protobuf-serializable
 * subtype of the HD destination options. The only setting it adds is the two-byte flag for dynamic
 * data, which is filled from the offline data storage configuration and included in the summary
 * text. The destination identifier is built from the final folder and file name that the base
 * class computes. A static persistence definition, linked to the base type's definition, names the
 * type and its single property.
 */
using System;
using System.IO;
using System.Text;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Hda.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using Lantaria.DataManagement.Hd.Copy.Options;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace Lantaria.DataManagement.Hda.Copy.Options
{
    /// <summary>
    /// Represents the options specific to the export of a data repository in HDA format.
    /// </summary>
    [global::ProtoBuf.ProtoContract]
    public class HdaDataCopyDestinationOptions : HdDataCopyDestinationOptions
    {
        #region Public Fields

        /// <summary>
        /// Serialization information for this type.
        /// </summary>
        public new static readonly PersistedElementDefinition<HdaDataCopyDestinationOptions>
            PersistanceDefinition;

        #endregion

        #region Public Properties

        /// <summary>
        /// See <see cref="HdDataCopyDestinationOptions.ElementDefinition"/>.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            // Hands back the static definition built in the static constructor, so every instance
            // shares one definition.
            get { return PersistanceDefinition; }
        }

        /// <inheritdoc/>
        public override DataRepositoryType DestinationType
        {
            get { return HdaDataRepositoryIdentifier.DataRepositoryType; }
        }

        /// <inheritdoc/>
        public override IDataRepositoryIdentifier DataRepositoryIdentifier
        {
            // A new identifier is built on every read by joining the final folder and file name.
            // For example, folder "D:\out" and file "run.hda" give "D:\out\run.hda".
            get { return new HdaDataRepositoryIdentifier(Path.Combine(GetFinalDestinationDataRepositoryFolder(), GetFinalDestinationDataRepositoryFilename())); }
        }

        /// <summary>
        /// Gets or sets a value specifying whether to use the double (2-bytes) format for the dynamic data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public bool Use2BytesDataFormatForDynamicData { get; set; }

        /// <inheritdoc/>
        public override string GetSummaryOutputOptions()
        {
            // Reads "yes" only when repository options exist and ask for compression. Null options
            // count as "no".
            string compressOutputFileOption =
                DataRepositoryOptions != null && DataRepositoryOptions.FileCompressed
                ? Resources.DataRepositoryOperationsOptions_Yes
                : Resources.DataRepositoryOperationsOptions_No;

            string useTowBytesDataFormatOption =
                    Use2BytesDataFormatForDynamicData
                    ? Resources.DataRepositoryOperationsOptions_Yes
                    : Resources.DataRepositoryOperationsOptions_No;

            var builder = new StringBuilder();
            // Produces two lines, with the second indented by a tab: the compression setting, then
            // the two-byte format setting.
            builder.Append(Resources.DataRepositoryCopyOptions_Compress_output_file__ + compressOutputFileOption + Environment.NewLine +
                           '\t' + Resources.DataRepositoryOperationsOptions_Use2BytesFormat + useTowBytesDataFormatOption);

            return builder.ToString();
        }

        /// <inheritdoc/>
        public override void PopulateFrom(OfflineDataStorage offlineDataStorage)
        {
            // The base fields are filled first, and then the two-byte flag is copied from the same
            // storage configuration.
            base.PopulateFrom(offlineDataStorage);
            Use2BytesDataFormatForDynamicData = offlineDataStorage.UseTwoByteFormat;
        }
        #endregion

        /// <summary>
        /// Runs once, before the type is first used, so PersistanceDefinition is set before any
        /// instance reads ElementDefinition.
        /// </summary>
        static HdaDataCopyDestinationOptions()
        {
            // Registers one boolean property with its getter and setter, a factory for new
            // instances, and the base HD definition as parent.
            PersistanceDefinition = new PersistedElementDefinition<HdaDataCopyDestinationOptions>(
                "HdaDataCopyDestinationOptions",
                new IPropertyDefinition<HdaDataCopyDestinationOptions>[] { new ObjectDefinition<HdaDataCopyDestinationOptions, bool>("Use2BytesDataFormatForDynamicData", o => o.Use2BytesDataFormatForDynamicData, (o, v) => o.Use2BytesDataFormatForDynamicData = v, true) },
                () => new HdaDataCopyDestinationOptions(),
                Lantaria.DataManagement.Hd.Copy.Options.HdDataCopyDestinationOptions.PersistanceDefinition,
                null);
        }
    }
}
