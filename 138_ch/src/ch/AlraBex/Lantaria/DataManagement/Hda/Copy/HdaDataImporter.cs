/*
 * Adapts the generic Hd data import to HDA destinations. The base HdDataImporter does the import
 * through the DataWriter and IsIncrementalCopy overrides. This class fills both in its constructor
 * from the repository and the copy options, and it releases the writer on Dispose.
 */
using System;

using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using Lantaria.DataManagement.Hda.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Copy {
    public class HdaDataImporter : HdDataImporter {
        private readonly IHdaDataWriter m_dataWriter;

        protected override IHdDataWriter DataWriter => m_dataWriter;

        /// <summary>
        /// Set once in the constructor from the copy definition. It is a get-only auto-property, so
        /// it stays fixed for the importer's lifetime.
        /// </summary>
        protected override bool IsIncrementalCopy { get; }

        public HdaDataImporter(HdaDataRepository hdaRepository, CopyDataManagementJobOptions dataCopyOptions) {
            if(hdaRepository == null)
                throw new ArgumentNullException("hdaRepository cannot be null.");
            if(dataCopyOptions == null)
                throw new ArgumentNullException("dataCopyOptions");

            // Destination options must be HdaDataCopyDestinationOptions, otherwise the cast
            // throws; the flag picks two-byte or float storage.
            IHdDataFileOptions hdDataFileOptions = new HdDataFileOptions(((HdaDataCopyDestinationOptions)dataCopyOptions.DestinationOptions).Use2BytesDataFormatForDynamicData ? HdDataFormat.ScaledUInt16 : HdDataFormat.Float);

            IsIncrementalCopy = dataCopyOptions.CopyDefinition.IncrementalCopy;
            m_dataWriter = hdaRepository.DataAccess.GetWriter(hdDataFileOptions, false);
        }

        /// <summary>
        /// The writer is created in the constructor and held by this importer, so disposing the
        /// importer disposes the writer.
        /// </summary>
        public override void Dispose() {
            m_dataWriter.Dispose();
        }
    }
}
